/*
 * Component holding a mark type, a target sprite and a parent transform; Awake is empty.
 */
using System.Reflection;
using UnityEngine;

[Obfuscation(Exclude = true)]
public class ExtraMarkAnimationPosition : MonoBehaviour
{
    public EExtraMarkType mark_type;
    
    public UISprite target_sprite;

    public Transform parent_sprite;

	void Awake ()
    {
	}
}
