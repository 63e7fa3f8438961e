/*
 * Builds a small pixel portrait from layered sprites and colors. Start draws a random face and
 * wires each next button to move one layer or color index forward, wrapping to zero, then redraw.
 * render tints each layer, blends the layers in a fixed order onto a 64 by 64 texture and sets the
 * result on combined; generate returns that sprite after a shuffle. The indexes into faceOptions,
 * their hairColors and clothColors must stay in range, because render reads them directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class system_face : MonoBehaviour {
	public List<Sprite> faces,glasses,mustaches,eyes,noses,mouthes,hairs,necks,clothes;
	public Sprite bg;
	public Image face,glass,mustache,eye,nose,mouth,hair,neck,cloth,combined;
	/// <summary>
	/// Indexes used by the next buttons; shuffle sets the sprites directly and leaves these values
	/// unchanged.
	/// </summary>
	public int face_i,glass_i,mustache_i,eye_i,nose_i,mouth_i,hair_i,neck_i,cloth_i;
	public Button btn_next_face,btn_next_glass,btn_next_mustache,btn_next_eye,btn_next_nose,btn_next_mouth,btn_next_hair,btn_next_neck,btn_next_clothColor,btn_next_skinColor,btn_next_hairColor;
	/// <summary>
	/// Indexes for the skin option, for a hair color within that option's hairColors, and for the
	/// cloth color.
	/// </summary>
	public int fColorId,hColorId,cColorId;
	public List<Color> allHairColors;
	/// <summary>
	/// One skin color, together with the hair colors allowed for that skin.
	/// </summary>
	[System.Serializable]
	public class FaceOption
	{
		public Color faceColor;
		public List<Color> hairColors;
	}
	public List<FaceOption> faceOptions;
	public List<Color> clothColors;

	// Use this for initialization
	void Start () {
		renderRandom ();
		if (btn_next_face) {
			btn_next_face.onClick.AddListener (()=> {
				face_i++;
				// Wrap example: with 3 faces, index 2 becomes 3, which is above Count-1 = 2, so it
				// resets to 0.
				if(face_i>faces.Count-1){face_i=0;}
				face.sprite=faces[face_i];
				render();
			});
		}
		if(btn_next_glass){
			btn_next_glass.onClick.AddListener (()=> {
				glass_i++;
				if(glass_i>glasses.Count-1){glass_i=0;}
				glass.sprite=glasses[glass_i];
				render();
			});
		}
		if(btn_next_mustache){
			btn_next_mustache.onClick.AddListener (()=> {
				mustache_i++;
				if(mustache_i>mustaches.Count-1){mustache_i=0;}
				mustache.sprite=mustaches[mustache_i];
				render();
			});
		}
		if(btn_next_eye){
			btn_next_eye.onClick.AddListener (()=> {
				eye_i++;
				if(eye_i>eyes.Count-1){eye_i=0;}
				eye.sprite=eyes[eye_i];
				render();
			});
		}
		if(btn_next_nose){
			btn_next_nose.onClick.AddListener (()=> {
				nose_i++;
				if(nose_i>noses.Count-1){nose_i=0;}
				nose.sprite=noses[nose_i];
				render();
			});
		}
		if(btn_next_mouth){
			btn_next_mouth.onClick.AddListener (()=> {
				mouth_i++;
				if(mouth_i>mouthes.Count-1){mouth_i=0;}
				mouth.sprite=mouthes[mouth_i];
				render();
			});
		}
		if(btn_next_hair){
			btn_next_hair.onClick.AddListener (()=> {
				hair_i++;
				if(hair_i>hairs.Count-1){hair_i=0;}
				hair.sprite=hairs[hair_i];
				render();
			});
		}
		if(btn_next_neck){
			btn_next_neck.onClick.AddListener (()=> {
				neck_i++;
				if(neck_i>necks.Count-1){neck_i=0;}
				neck.sprite=necks[neck_i];
				render();
			});
		}
		if (btn_next_skinColor) {
			btn_next_skinColor.onClick.AddListener (() => {
				fColorId++;
				// Changing skin keeps hColorId if it still fits the new option's hairColors.
				if(fColorId>faceOptions.Count-1){fColorId=0;}
				if(hColorId>faceOptions[fColorId].hairColors.Count-1){hColorId=0;}
				render();
			});
		}
		if (btn_next_clothColor) {
			btn_next_clothColor.onClick.AddListener (() => {
				cColorId++;
				if(cColorId>clothColors.Count-1){cColorId=0;}
				render();
			});
		}
		if (btn_next_hairColor) {
			btn_next_hairColor.onClick.AddListener (() => {
				hColorId++;
				// Hair color cycles only within the current skin option's own list.
				if(hColorId>faceOptions[fColorId].hairColors.Count-1){hColorId=0;}
				render();
			});
		}
	}
	
	// Update is called once per frame
	void Update () {
		 
	}
	public Sprite generate(){
		shuffle ();
		render ();
		// Returns the sprite render has just built, so each call gives a newly shuffled portrait.
		return combined.sprite;
	}
	public void shuffle(){
		// Integer Random.Range excludes its maximum, so each pick is 0 to Count-1; an empty list
		// makes the indexing throw.
		face.sprite=faces[Random.Range(0, faces.Count)];
		glass.sprite=glasses[Random.Range(0, glasses.Count)];
		mustache.sprite=mustaches[Random.Range(0, mustaches.Count)];
		eye.sprite=eyes[Random.Range(0, eyes.Count)];
		nose.sprite=noses[Random.Range(0, noses.Count)];
		mouth.sprite=mouthes[Random.Range(0, mouthes.Count)];
		hair.sprite=hairs[Random.Range(0, hairs.Count)];
		neck.sprite=necks[Random.Range(0, necks.Count)];
		cloth.sprite=clothes[Random.Range(0, clothes.Count)];
		fColorId=UnityEngine.Random.Range(0,faceOptions.Count);
		// Hair color is drawn after the skin option, from that option's own list.
		hColorId=UnityEngine.Random.Range(0,faceOptions[fColorId].hairColors.Count);
		cColorId=UnityEngine.Random.Range(0,clothColors.Count);
	}
	public void render(){
		// Each AlphaBlend result is assigned back, so the layers stack in call order, background
		// first and cloth last.
		Texture2D texture=new Texture2D(64, 64);
		Color faceColor=faceOptions[fColorId].faceColor;
		Color hairColor=faceOptions[fColorId].hairColors[hColorId];
		Color clothColor=clothColors[cColorId];
		texture = Helpers.AlphaBlend (texture, bg.texture, 0,0,0);
		// Neck and face get the skin color's channels, hair and mustache the hair color's, and
		// cloth the cloth color's; the other layers are passed 0, 0, 0.
		texture = Helpers.AlphaBlend (texture, neck.sprite.texture, faceColor.r,faceColor.g,faceColor.b);
		texture = Helpers.AlphaBlend (texture, face.sprite.texture, faceColor.r,faceColor.g,faceColor.b);
		texture = Helpers.AlphaBlend (texture, eye.sprite.texture, 0,0,0);
		texture = Helpers.AlphaBlend (texture, mouth.sprite.texture, 0,0,0);
		texture = Helpers.AlphaBlend (texture, nose.sprite.texture, 0,0,0);
		texture = Helpers.AlphaBlend (texture, hair.sprite.texture, hairColor.r,hairColor.g,hairColor.b);
		texture = Helpers.AlphaBlend (texture, mustache.sprite.texture, hairColor.r,hairColor.g,hairColor.b);
		texture = Helpers.AlphaBlend (texture, glass.sprite.texture, 0,0,0);
		texture = Helpers.AlphaBlend (texture, cloth.sprite.texture, clothColor.r,clothColor.g,clothColor.b);
		
		// Pivot at the bottom-left corner with one pixel per unit.
		Sprite resultSprite = Sprite.Create(texture, new Rect(0,0,texture.width,texture.height), new Vector2(0f, 0f), 1f);
		// Point filtering keeps the pixels sharp when the small texture is scaled up.
		resultSprite.texture.filterMode = FilterMode.Point;
		
		combined.sprite = resultSprite;
	}
	public void renderRandom(){
		shuffle ();
		render ();
	}
}
