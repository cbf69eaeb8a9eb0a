using UnityEngine;

public class map00_wnd_drag : MonoBehaviour
{
	/**
	 * Lets a window be dragged around with the mouse.
	 */
  private float x, y;
  public RectTransform trn;
  private bool drag = false;
  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {
    if(drag)
    {
      trn.position = new Vector3(Input.mousePosition.x-x, Input.mousePosition.y-y,0);
    }
  }

  public void startDrag()
  {
    drag = true;
    // This keeps the cursor's offset from the window, so the window doesn't jump. For example, a
    // cursor at 300 over a window at 250 gives an offset of 50.
    x = Input.mousePosition.x - trn.position.x;
    y = Input.mousePosition.y - trn.position.y;
  }

  public void stopDrag()
  {
    drag = false;
  }
}
