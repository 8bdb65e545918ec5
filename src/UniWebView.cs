/*
 * Declares two public enums for orientation and transition edge, with None as the edge default.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public enum UniWebViewOrientation {
	Portrait,

	LandScape,
}

public enum UniWebViewTransitionEdge {
	None,

	Top,

	Left,

	Bottom,

	Right,
}
