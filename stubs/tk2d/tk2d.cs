// Stand-in for the 2D Toolkit (tk2d) sprite plug-in: only what the scripts call. Sprites keep their
// scale, animated sprites play their clips frame by frame and call the event delegate on event
// frames, and text meshes show their text once committed.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Vector3 scale = Vector3.one;
}

public class tk2dSpriteAnimationFrame {
	public bool triggerEvent;
}

public class tk2dSpriteAnimationClip {
	public string name;
	public float fps = 10;
	public bool loop = true;
	public tk2dSpriteAnimationFrame[] frames = { new tk2dSpriteAnimationFrame() };
}

public class tk2dAnimatedSprite : tk2dSprite {
	public delegate void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int frameNum);

	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public int clipId;
	public bool playAutomatically;
	public AnimationEventDelegate animationEventDelegate;
	private float clipTime;
	private int shownFrame;

	public tk2dSpriteAnimationClip CurrentClip { get; private set; }

	void Start () {
		if (playAutomatically) Play(clipId);
	}

	public void Play (int id) {
		clipId = id;
		CurrentClip = clips[id];
		clipTime = 0;
		shownFrame = -1;
	}

	public void Play (string name) {
		for (int i = 0; i < clips.Length; i++) {
			if (clips[i].name == name) Play(i);
		}
	}

	void Update () {
		if (CurrentClip == null) return;
		int count = CurrentClip.frames.Length;
		int frame = (int)(clipTime * CurrentClip.fps);
		frame = CurrentClip.loop ? frame % count : System.Math.Min(frame, count - 1);
		clipTime += Time.deltaTime;
		if (frame == shownFrame) return;
		shownFrame = frame;
		if (CurrentClip.frames[frame].triggerEvent && animationEventDelegate != null) {
			animationEventDelegate(this, CurrentClip, CurrentClip.frames[frame], frame);
		}
	}
}

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public string shownText = "";

	public void Commit () { shownText = text; }
}
