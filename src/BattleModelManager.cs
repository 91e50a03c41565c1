using System.Collections.Generic;
using UnityEngine;

// One model of a battle unit: its object, the sprite it animates, and its animations' frames by
// state.
public class BattleModelManager
{
	public enum ActionState
	{
		Idle,
		Attack,
		Walk
	}

	public static int baseDepth = 10;
	public GameObject modelGameObject;
	public UISprite skeletonAnimation;
	public Dictionary<ActionState, string[]> animations = new Dictionary<ActionState, string[]>();

	public void InitAnimation()
	{
		animations.Clear();
	}

	public void AddAnimation(ActionState state, string[] frames)
	{
		animations[state] = frames;
	}

	// The sprite shows the state's first frame.
	public void Play(ActionState state)
	{
		string[] frames;
		if (skeletonAnimation != null && animations.TryGetValue(state, out frames))
		{
			skeletonAnimation.spriteName = frames[0];
		}
	}
}
