using UnityEngine;

// A part the child drags onto its place (BodyPartsInit makes one per part of a round). Picked up, it
// says its name; dropped on its target, it settles there with its sound and animation and raises
// OnEnd; dropped elsewhere it slides back.
public class SelectPartControl : SelectObjectControl
{
	public GameObject fontObject;
	public string cn_text = string.Empty;
	public string en_text = string.Empty;
	public AudioClip speakSound;
	public AudioClip effectSound;
	public string animationName = string.Empty;
	// Set on a part prefab that no game script of its own follows: the round moves on once all its parts are placed.
	public bool countsRound = false;

	// target: the name of the scene object the part belongs on; the label (fontObject) shows cn_text
	// at the given offset and scale.
	public void InitData(string target, Sprite img, float initScale, float textOffsetX, float textOffsetY, float textScale)
	{
		targetObject = GameObject.Find(target);
		GetComponent<SpriteRenderer>().sprite = img;
		transform.localScale = new Vector3(initScale, initScale, 1);
		fontObject.transform.localPosition = new Vector3(textOffsetX, textOffsetY, fontObject.transform.localPosition.z);
		fontObject.transform.localScale = new Vector3(textScale, textScale, 1);
		GameUtility.changeTK2dText(fontObject, cn_text);
	}

	protected override void PickUp()
	{
		if (speakSound && GlobalVariable.CanSpeakerAction()) {
			SoundManager.PlaySFX(speakSound);
		}
	}

	// The part becomes part of its target, so it goes (and hides) with it from now on.
	protected override void Placed()
	{
		transform.parent = targetObject.transform;
		if (effectSound) {
			SoundManager.PlaySFX(effectSound);
		}
		Animator animator = GetComponent<Animator>();
		if (animator && animationName != string.Empty) {
			animator.Play(animationName);
		}
		if (countsRound) {
			BodyPartsInit parts = FindObjectOfType<BodyPartsInit>();
			if (++parts.cnt == parts.PlayCnt) {
				parts.cnt = 0;
				parts.Invoke("AddObject", 0.8f);
			}
		}
	}
}
