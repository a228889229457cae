/*
 * Turns the first touch into raycast hits against layer 15 only and passes the hit GameObject to
 * the TouchDown and TouchUp delegates, which G2Control and G3Control subscribe to. The static ENCN
 * selects the clip language for those controllers, and Escape quits on Android.
 */
using UnityEngine;
public class UIEventControl : MonoBehaviour {
    /// <summary>
    /// 事件代理
    /// </summary>
    public delegate void TouchDownEvent(GameObject obj);
    /// <summary>
    /// 事件代理
    /// </summary>
    public delegate void TouchUpEvent(GameObject obj);

    /// <summary>
    /// 按下的觸發函數
    /// </summary>
    public TouchDownEvent TouchDown;
    /// <summary>
    /// 擡起的觸發函數
    /// </summary>
    public TouchUpEvent TouchUp;

    /// <summary>
    /// 当前中英文选择
    /// </summary>
    public static int ENCN = 0;

	public GControl g1ctl;
	bool IsTouchDown=false;

	public bool Event = true;

    /// <summary>
    /// Raycasts use the mask 1 &lt;&lt; 15 = 32768, so only colliders on layer 15 can be hit.
    /// </summary>
    private int GameLayer = 15;

	// Use this for initialization
	void Start () {
		g1ctl=GameObject.Find("MainControl").gameObject.GetComponent<G1Control>();
	}
	
	// Update is called once per frame
	void Update () {

        TechControl();
	}


    /// <summary>
    /// PC模式
    /// </summary>
    void TechControlWin()
    {
        // Mouse version: button 0 press and release stand in for touch began and ended.
        if (!Event) { return; }
        if (Input.GetMouseButtonDown(0)) { touchDown(); }
        if (Input.GetMouseButtonUp(0)) { touchUp(); }        
    }
    /// <summary>
    /// 移动模式
    /// </summary>
    void TechControl() {
        // When Event is false, all input is ignored.
        if (!Event) { return; }
        if (Input.touchCount > 0) {
            // Only touch 0 is read: Began sends a press and Ended a release.
            if (Input.GetTouch(0).phase == TouchPhase.Began) { touchDown(); }
            if (Input.GetTouch(0).phase == TouchPhase.Ended) { touchUp(); }
        }
    }
    private void touchDown()
    {
        IsTouchDown = true;
        RaycastHit hit;
        Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << GameLayer))
        {
            TouchDown(hit.collider.gameObject);
        }
    }
    private void touchUp()
    {
        IsTouchDown = false;
        RaycastHit hit;
        Ray ray = Camera.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << GameLayer))
        {
            TouchUp(hit.collider.gameObject);
        }
    }
    private void OnGUI() {
        if (Application.platform == RuntimePlatform.Android)
        { if (Input.GetKeyDown(KeyCode.Escape)) { Application.Quit(); } }
    }
}
