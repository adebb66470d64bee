/*
 * Lets XAML name an embedded resource as Source and turns it into an ImageSource with
 * FromResource; a null Source gives null.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ThermoView.Controls
{

	[ContentProperty("Source")]
	public class ImageResourceExtension : IMarkupExtension
	{
		public string Source { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Source == null)
				return null;
			return Xamarin.Forms.ImageSource.FromResource(this.Source);
		}
	}
}
