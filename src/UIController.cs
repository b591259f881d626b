/*
 * An empty component that Scene attaches to the bus as its uiController.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
}
