/*
 * A string-keyed event hub: listeners register under an event name, and TriggerEvent invokes all
 * of them. A single lazily created instance owns the dictionary, and every public method is
 * static.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class LANRIDOREventManager
{

    private Dictionary<string,UnityEvent> eventDictionary;
    private LANRIDOREventManager()
    {
        eventDictionary = new Dictionary<string, UnityEvent>();

    }

    public static LANRIDOREventManager instance;
    public static LANRIDOREventManager Instance
    {
        get
        {
            return instance ?? (instance = new LANRIDOREventManager());
        }
    }

    public static void AddEventListener (string eventName, UnityAction listener)
    {
        UnityEvent thisEvent = null;

        // The first listener for a name creates that name's UnityEvent; later listeners join it.
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.AddListener(listener);
        }
        else
        {
            thisEvent = new UnityEvent();
            thisEvent.AddListener(listener);
            Instance.eventDictionary.Add(eventName, thisEvent);
        }
    }
    public static void RemoveEventListener (string eventName, UnityAction listener)
    {
        UnityEvent thisEvent = null;

        // Removing a listener leaves the event entry in place even when it has no listeners;
        // unknown names are ignored.
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent)){
            thisEvent.RemoveListener(listener);
        }
    }
    public static void TriggerEvent (string eventName)
    {
        UnityEvent thisEvent = null;
        // Triggering a name that nobody registered does nothing.
        if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }
}
