/*
 * Static helpers that search a GameObject's hierarchy by tag or by exact name, and that shuffle an
 * array of GameObjects. The stop and passenger scripts use them to collect seats, drop points and
 * passengers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class CustomUtilities : MonoBehaviour
{
	public static GameObject[] FindGameObjectsInChildrenWithTag(GameObject _parent, string _tag)
	{
		List<GameObject> _children = new List<GameObject>();
		// GetComponentsInChildren includes the parent's own Transform and, by default, only active
		// objects. The parent itself can match, and inactive children never do.
		Transform[] _transforms = _parent.GetComponentsInChildren<Transform>();
		foreach(Transform _transform in _transforms)
		{
			if(_transform.CompareTag(_tag))
			{
				_children.Add(_transform.gameObject);
			}
		}
		return _children.ToArray();
	}

	public static GameObject[] FindGameObjectsInChildrenWithName(GameObject _parent, string _name)
	{
		List<GameObject> _children = new List<GameObject>();
		Transform[] _transforms = _parent.GetComponentsInChildren<Transform>();
		foreach(Transform _transform in _transforms)
		{
			if(_transform.name.Equals(_name))
			{
				_children.Add(_transform.gameObject);
			}
		}
		return _children.ToArray();
	}

	public static GameObject[] Randomize(GameObject[] input)
	{
		// Each pass moves a random remaining element into the next slot and removes it from the
		// copy. Every input element appears exactly once, and the input array is left untouched.
		var copy = new List<GameObject>(input);
		var result = new GameObject[input.Length];
		System.Random random = new System.Random();
		var c = 0;
		while (copy.Count > 0)
		{
			var ri = random.Next(copy.Count);
			result[c++] = copy[ri];
			copy.RemoveAt(ri);
		}
		return result;
	}
}
