/*
 * When the image target is recognised and this GameObject is named G1, G2 or G3, the name is
 * stored in PlayerPrefs under "SenceName" and the "Tweens" level is loaded. Game over clears the
 * ControlGloble playing and found flags and then forwards the call to cliti.
 */
using UnityEngine;

public class ControlImageTargetGame : MonoBehaviour , ControlImageTargetIn
{
    ControlGloble controlGloble; // 脚本引用
    GameObject gamePrefab;
    ControlImageTargetIn cliti;

    void Start()
    {

	}
	
	void Update()
    {
		
	}

    public void StartInit()
    {
        controlGloble = ControlGloble.mainCamera.GetComponent<ControlGloble>();
    }

    public void OnTrackingFound()
    {
       // Any other name leaves the current scene running; the three branches differ only in the
       // stored value.
       if (gameObject.name == "G3")
        {
           PlayerPrefs.SetString("SenceName", "G3");
           Application.LoadLevel("Tweens");
       }
       else if (gameObject.name == "G2")
        {
           PlayerPrefs.SetString("SenceName", "G2");
           Application.LoadLevel("Tweens");
       }
       else if (gameObject.name == "G1")
        {
           PlayerPrefs.SetString("SenceName", "G1");
           Application.LoadLevel("Tweens");
       }
    }

    public void OnTrackingLost()
    {
       
    }

    public void OnGameOver()
    {
        
        ControlGloble.IsGameIng = false;
        ControlGloble.IsFound = false;
        if (cliti != null) cliti.OnGameOver();
    }
}
