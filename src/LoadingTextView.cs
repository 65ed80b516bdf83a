/*
 * Animates a tk2d text label as "Loading" plus one to four dots on a repeating half-second
 * scheduled update, and commits each change to the mesh.
 */
using SyroLio.Core;
using UnityEngine;

public class LoadingTextView : MonoScheduledBehaviour
{
	private const string LOADING = "Loading";
	[SerializeField]
	private tk2dTextMesh LoadingTextMesh;
    string[] Dots = new string[] { ".", "..", "...", "...." };
    int currentDotN = -1;


    protected override void Start ()
	{
        ScheduleUpdate(0.5f, true);
	}
	
    protected override void OnScheduledUpdate()
    {
        // The index starts at -1, so the first tick shows one dot; after four dots it wraps back
        // to one.
        currentDotN++;
        if (currentDotN > Dots.Length - 1)
           currentDotN = 0;
         
        LoadingTextMesh.text = string.Format("{0}{1}", LOADING, Dots[currentDotN]);
        LoadingTextMesh.Commit();
    }
}
