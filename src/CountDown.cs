/*
 * Shows a countdown as 3D text in front of this object, a white number over a black copy set
 * slightly to its right as a shadow, and then starts the game. counter starts at 4 and drops by
 * the frame time. While it is above 1, the number shown is its floor, so 3, 2 and 1 each appear
 * for about a second. Once it reaches 1, both text objects are destroyed, StartGame is sent to
 * this object and the component removes itself.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[System.Serializable]
public class CountDown : MonoBehaviour
{
    public Font pointTextFont;
    public Material pointFontMaterial;
    private GameObject newTxt;
    private GameObject dropShadowText;
    /// <summary>
    /// Starting at 4 makes the first number shown 3.
    /// </summary>
    private float counter = 4;
    private TextMesh textMesh;
    private TextMesh dropShadowTextMesh;
    private MeshRenderer meshRenderer;
    private MeshRenderer dropShadowRenderer;
    private float timer;

    public virtual void Start()
    {
        // Both text objects are made once here; Update only moves and restyles them.
        this.newTxt = new GameObject("Point Text");
        this.dropShadowText = new GameObject("Point Text");
        this.textMesh = (TextMesh) this.newTxt.AddComponent(typeof(TextMesh));
        this.meshRenderer = (MeshRenderer) this.newTxt.AddComponent(typeof(MeshRenderer));
        this.dropShadowTextMesh = (TextMesh) this.dropShadowText.AddComponent(typeof(TextMesh));
        this.dropShadowRenderer = (MeshRenderer) this.dropShadowText.AddComponent(typeof(MeshRenderer));
    }

    public virtual void Update()
    {
        if (this.counter > 1) {
            this.counter -= UnityEngine.Time.deltaTime;
            this.timer = UnityEngine.Mathf.Floor(this.counter);
            // Placed at this object's local point along the main camera's forward, then 2 units
            // along world forward and 0.2 up. The white copy sits 0.02 further left, so this black
            // copy shows to its right.
            this.dropShadowText.transform.position = ((UnityEngine.Component) this).transform.TransformPoint(((UnityEngine.Component) UnityEngine.Camera.main).transform.forward) + Vector3.forward * 2 + Vector3.up * 0.2f;
            // Setting the parent keeps the world position that was just set.
            this.dropShadowText.transform.parent = ((UnityEngine.Component) this).transform;
            this.dropShadowTextMesh.font = this.pointTextFont;
            ((UnityEngine.Renderer) this.dropShadowRenderer).material = this.pointFontMaterial;
            ((UnityEngine.Renderer) this.dropShadowRenderer).material.color = UnityEngine.Color.black;
            ((UnityEngine.Renderer) this.dropShadowRenderer).castShadows = false;
            ((UnityEngine.Renderer) this.dropShadowRenderer).receiveShadows = false;
            this.dropShadowTextMesh.text = this.timer.ToString();
            this.dropShadowTextMesh.characterSize = 0.01f;
            // Font size follows the screen width at character size 0.01; a 1200-wide screen gives
            // 1000.
            this.dropShadowTextMesh.fontSize = ((int) (UnityEngine.Screen.width / 1.2f));
            this.dropShadowTextMesh.richText = false;
            this.timer = UnityEngine.Mathf.Floor(this.counter);
            this.newTxt.transform.position = ((UnityEngine.Component) this).transform.TransformPoint(((UnityEngine.Component) UnityEngine.Camera.main).transform.forward) + Vector3.forward * 2 - Vector3.right * 0.02f + Vector3.up * 0.2f;
            this.newTxt.transform.parent = ((UnityEngine.Component) this).transform;
            this.textMesh.font = this.pointTextFont;
            ((UnityEngine.Renderer) this.meshRenderer).material = this.pointFontMaterial;
            ((UnityEngine.Renderer) this.meshRenderer).material.color = UnityEngine.Color.white;
            ((UnityEngine.Renderer) this.meshRenderer).castShadows = false;
            ((UnityEngine.Renderer) this.meshRenderer).receiveShadows = false;
            this.textMesh.text = this.timer.ToString();
            this.textMesh.characterSize = 0.01f;
            this.textMesh.fontSize = ((int) (UnityEngine.Screen.width / 1.2f));
            this.textMesh.richText = false;
        }
        else {
            // After this branch the component is destroyed, so it runs only once.
            this.counter = 0;
            UnityEngine.Object.Destroy(this.newTxt);
            UnityEngine.Object.Destroy(this.dropShadowText);
            // gameStart and MainCameraControl on this camera start the race.
            ((UnityEngine.Component) this).gameObject.SendMessage("StartGame");
            UnityEngine.Object.Destroy((CountDown) ((CountDown) ((UnityEngine.Component) this).GetComponent(typeof(CountDown))));
        }
    }
}
