/*
 * Empty component: Start, Update and OnGUI have no bodies, so attaching it does nothing.
 */
using UnityEngine;

public class gui : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	void OnGUI()
	{
	}
}
