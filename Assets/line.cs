using System.Collections.Generic;
using UnityEngine;

public class line : MonoBehaviour
{
    /// <summary>
    /// Static fields are shared by every line instance.
    /// </summary>
    public static int IsFree = 1;
    public static int in_line=0;

    public static GameObject lastInLine;

    public List<Customer> personInLine;

	// Use this for initialization
	void Start () {
        // Any list assigned in the inspector is replaced here.
        personInLine = new List<Customer>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
