// Stand-in for XLabs.Forms.Mvvm (not served by any package registry here): the view model base
// class and the view factory that pairs pages with their view models.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Xamarin.Forms;

namespace XLabs.Forms.Mvvm
{
    public class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Sets the field and raises PropertyChanged, unless the value equals the field's.</summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewTypeAttribute : Attribute
    {
        public ViewTypeAttribute(Type viewType) { ViewType = viewType; }

        public Type ViewType { get; }
    }

    public static class ViewFactory
    {
        private static readonly Dictionary<Type, Type> viewTypes = new Dictionary<Type, Type>();

        /// <summary>Records the view registered for each view model type.</summary>
        public static void Register<TView, TViewModel>() where TView : BindableObject where TViewModel : class
        {
            lock (viewTypes) viewTypes[typeof(TViewModel)] = typeof(TView);
        }

        /// <summary>
        /// Makes the view, then the view model, runs the initialiser, and only then sets the view's
        /// BindingContext (so OnBindingContextChanged sees what the initialiser set).
        /// </summary>
        public static object CreatePage<TViewModel, TView>(Action<TViewModel, TView> initialiser = null)
            where TViewModel : class where TView : BindableObject
        {
            var view = Create<TView>();
            var viewModel = Create<TViewModel>();
            initialiser?.Invoke(viewModel, view);
            view.BindingContext = viewModel;
            return view;
        }

        /// <summary>A constructor's exception comes out as itself, not wrapped by reflection.</summary>
        private static T Create<T>()
        {
            try { return Activator.CreateInstance<T>(); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }
}
