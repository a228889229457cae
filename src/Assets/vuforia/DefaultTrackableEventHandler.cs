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
        foreach (Renderer component in GetComponentsInChildren<Renderer>(true))
        {
            component.enabled = true;
        }
        foreach (Collider component in GetComponentsInChildren<Collider>(true))
        {
            component.enabled = true;
        }
        cliti.OnTrackingFound();
    }

    private void OnTrackingLost()
    {
        foreach (Renderer component in GetComponentsInChildren<Renderer>(true))
        {
            component.enabled = false;
        }
        foreach (Collider component in GetComponentsInChildren<Collider>(true))
        {
            component.enabled = false;
        }
        cliti.OnTrackingLost();
    }
}
