using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

[ExecuteInEditMode]
public class fcSimpleRotate : MonoBehaviour
{
    protected Vector3 OriAngle;
    public float RotateSpeed=20f;

    public bool RotateX=true;
    public bool RotateY=false;
    public bool RotateZ=false;

    public bool Move=false;
    public Vector3 MovePosition=Vector3.zero;

    void Start()
    {
        OriAngle=transform.eulerAngles;
    }

    void Update()
    {
        if(Application.isPlaying==false)
        {
#if UNITY_EDITOR
            Repaint();
#endif
        }
        if(RotateX==true)
        {
            OriAngle.x+=Time.deltaTime*RotateSpeed;
        }

        if(RotateY==true)
        {
            OriAngle.y-=Time.deltaTime*RotateSpeed;
        }

        if(RotateZ==true)
        {
            OriAngle.z-=Time.deltaTime*RotateSpeed;;
        }

        transform.rotation=Quaternion.Euler(OriAngle.x,OriAngle.y,OriAngle.z);

        if(Move==true)
        {
            transform.position+=MovePosition*Time.deltaTime;
        }
    }

#if UNITY_EDITOR
     private void Repaint()
     {
         SceneView.RepaintAll();
     } 
#endif
}
