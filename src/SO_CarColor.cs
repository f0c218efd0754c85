/*
 * Asset that holds a name and three materials for one car colour.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "CarColor_", menuName = "Scriptable Objects/Car Color", order = 0)]
public class SO_CarColor : ScriptableObject
{
	public string name;
	public Material[] colors = new Material[3];
}
