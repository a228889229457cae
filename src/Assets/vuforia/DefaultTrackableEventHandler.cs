/*
 * Shows or hides a card's content as tracking changes. Start calls the card controller's StartInit
 * and registers this handler with the TrackableBehaviour. After that, each state change turns
 * every child renderer and collider on for DETECTED or TRACKED and off for any other state, then
 * passes the change on to the controller.
 */
using UnityEngine;

public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour mTrackableBehaviour;
    private ControlImageTargetIn cliti;

    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        cliti = GetComponent<ControlImageTargetIn>();
        cliti.StartInit();
        mTrackableBehaviour.RegisterTrackableEventHandler(this);
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        if (newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    private void OnTrackingFound()
    {
        ShowChildren(true);
        cliti.OnTrackingFound();
    }

    private void OnTrackingLost()
    {
        ShowChildren(false);
        cliti.OnTrackingLost();
    }

    private void ShowChildren(bool shown)
    {
        // Passing true includes inactive children, and the card's own components are included too.
        foreach (Renderer component in GetComponentsInChildren<Renderer>(true))
        {
            component.enabled = shown;
        }
        foreach (Collider component in GetComponentsInChildren<Collider>(true))
        {
            component.enabled = shown;
        }
    }
}
