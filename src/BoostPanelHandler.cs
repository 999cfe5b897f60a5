/*
 * Component exposing an array of cost labels; Start and Update are empty.
 */
using UnityEngine;

public class BoostPanelHandler : MonoBehaviour {

    public UILabel[] labelsCost;

	void Start ()
    {

	}

	void Update ()
    {
	
	}
}
