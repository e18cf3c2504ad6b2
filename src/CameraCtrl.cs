/*
 * Moves the camera with a one-finger drag. A touch that begins off the UI records the start point
 * and the current local position. Each move then shifts the camera by the finger's pixel delta
 * times speed, and releasing the mouse button ends the drag. The x and y axes are checked against
 * their bounds and eased separately, so reaching one bound does not stop the other axis.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour
{
    //声明两个二维向量记录第一次点击和慎重点击
    private Vector2 p1;
    private Vector2 p2;
    /// <summary>
    /// The value is negative, so the camera moves against the finger: a 100-pixel drag to the right
    /// aims 0.25 units to the left.
    /// </summary>
    public float speed = -0.0025f;
    public float smooth = 50;
    public float up = 2f;
    public float down = -1.5f;
    public float left = -2f;
    public float right = 4;
    private Vector3 myPos;
    private bool isDrag;
    
    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                //如果点击到UI ，那么移动时忽略UI，不返回更新
                if(UGUITool.IsHitUI())
                    return;
                isDrag = true;
                //先将第一次的触摸点赋值给p1
                p1 = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                myPos = transform.localPosition;
            }
            
        }
        

        //手指触摸屏幕并且移动
        if (Input.touchCount == 1 )
        {
            //将第二次触摸点赋值给p2
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Moves of a touch that began on the UI are ignored, because isDrag was not set
                // for it.
                if(!isDrag)return;
                
                p2 = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                Vector3 lastPos = transform.localPosition + speed * new Vector3((p2 - p1).x,(p2 - p1).y,0);
                if (lastPos.x >= left && lastPos.x <= right)
                {
                    // Lerp clamps its factor to 1, so with smooth 50 any frame longer than 0.02 s
                    // jumps straight to the target.
                    transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(lastPos.x,transform.localPosition.y,transform.localPosition.z), Time.deltaTime * smooth);
                }
                if (lastPos.y <= up && lastPos.y > down)
                {
                    transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x,lastPos.y,transform.localPosition.z), Time.deltaTime * smooth);
                }
              
                //互换p1和p2
                p1 = p2;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isDrag = false;
        }
    }
}
