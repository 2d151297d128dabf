/*
 * Declares an empty component with no fields or per-frame behaviour.
 */
using UnityEngine;

public class T4MPartSC : MonoBehaviour {

}
