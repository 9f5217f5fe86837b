/*
 * A serializable pair of a Sprite and a Type option, edited in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class LayerCustom {
	public Type type;
	public Sprite mysprite;
	public enum Type{
		Tren,
		Duoi,
		None,
		SetImageDefault,
	}
}
