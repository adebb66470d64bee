using System;

namespace ThermoView
{
  /// <summary>
  /// A mediator used as samllest unit to communicate between viewmodels. It uses
  /// a simple message broker pattern.
  /// </summary>  
  public sealed class Mediator
  {
    // The singleton instance of the mediator
    private static readonly Mediator instance;

    /// <summary>
    /// Single shared broker for the whole app.
    /// </summary>
    public static Mediator Instance {
      get { return instance; }
    }

    // Explicit static constructor to tell C# compiler
    // not to mark type as beforefieldinit
    static Mediator()
    {
      instance = new Mediator ();
    }

    private volatile object locker = new object ();

    // A list which saves all observer methods which will be called in case of observed message.
    private readonly MultiDictionary<ViewModelMessages, Action<object>> internalList = 
      new MultiDictionary<ViewModelMessages, Action<object>>();

    private Mediator()
    {
    }

    // Adds a subscriber to this mediator. Pairing method with message.
    public void Register(Action<object> callback, ViewModelMessages message)
    {
      // Duplicates are kept: registering the same callback twice means it is invoked twice.
      internalList.AddValue (message, callback);
    }

    // Notifies all subscribers that have registered for the matching ViewModelMessage.
    public void NotifyColleagues(ViewModelMessages message, object args)
    {
      // Callbacks run synchronously on the caller's thread in registration order. An exception in
      // one stops the rest from running.
      if (internalList.ContainsKey (message))
      {
        foreach (var item in internalList [message])
        {
          item.Invoke (args);
        }
      }
    }

  }


}
