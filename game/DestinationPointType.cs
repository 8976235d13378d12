/*
 * Lists two destination point kinds, one for dirt loading and one for dirt unloading.
 */
using UnityEngine;

public enum DestinationPointType {
	ObjectiveTypeDirtLoad,
	ObjectiveTypeDirtUnload
}
