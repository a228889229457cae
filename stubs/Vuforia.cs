// Stand-in for Vuforia's trackable (the camera tracker is not rebuilt): the host sets each card's status.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
    public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED }

    readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

    public Status CurrentStatus { get; private set; } = Status.NOT_FOUND;

    public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
    {
        handlers.Add(handler);
        handler.OnTrackableStateChanged(CurrentStatus, CurrentStatus);
    }

    public void OnTrackerUpdate(Status newStatus)
    {
        Status previous = CurrentStatus;
        if (previous == newStatus) return;
        CurrentStatus = newStatus;
        foreach (ITrackableEventHandler handler in handlers) handler.OnTrackableStateChanged(previous, newStatus);
    }
}
