/*
 * Service screen for the active car. FixedUpdate reads its five part damages from PlayerPrefs into
 * partsDamage and puts the matching key names in damagePlayerPrefs, both in the order engine,
 * gearbox, shocks, wheels, body. OnGUI indexes both by part number, so the parts textures must
 * follow that order and there must be no more than five. OnGUI also draws a cash tab, a button
 * that loads "Dashboard", and a strip of parts that can be dragged sideways. Paying for a repair
 * writes the new cash and a zero damage to PlayerPrefs, and the next FixedUpdate reloads the
 * values.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Services : MonoBehaviour
{
	public Texture2D[] parts;
	public GUIStyle damageBGStyle;
	public GUIStyle damageStyle;
	public GUIStyle cashTabStyle;
	public GUIStyle dashboardBtnStyle;
	public GUIStyle statusBoxStyle;
	public GUIStyle repairBtnStyle;
	public GUIStyle cashStyle;
	
	private GUIStyle defaultPartsStyle;
	public Transform topBar_trans;
	private Rect newDashBoardRect;
	private Rect newRepairBtnRect;
	private Array partsDamage;
	private Vector2 defaultPos;
	private Vector2 defaultSize;
	private float bodyDamage;
	private float shocksDamage;
	private float wheelsDamage;
	private float gearBoxDamage;
	private float engineDamage;
	private float touchDelta;
	private Array damagePlayerPrefs;
	private float overall_xPos;
	private float damage;
	
	public Services ()
	{
		defaultPartsStyle = new GUIStyle();
	}
	
	public virtual void Start ()
	{
		defaultPos = new Vector2(15, Screen.height/2);
	}
	
	public virtual void FixedUpdate ()
	{
		// For any ActiveCar other than 0–2, the damage fields and the key list keep their earlier
		// values.
		var _playerCarNo = PlayerPrefs.GetInt("ActiveCar");
		if (Mathf.Approximately(_playerCarNo, 0)) {
			bodyDamage = PlayerPrefs.GetFloat("DebeMatBodyDamage");
			shocksDamage = PlayerPrefs.GetFloat("DebeMatShocksDamage");
			wheelsDamage = PlayerPrefs.GetFloat("DebeMatWheelsDamage");
			gearBoxDamage = PlayerPrefs.GetFloat("DebeMatGearBoxDamage");
			engineDamage = PlayerPrefs.GetFloat("DebeMatEngineDamage");
			damagePlayerPrefs = new Array(new object [] {"DebeMatEngineDamage", "DebeMatGearBoxDamage", "DebeMatShocksDamage", "DebeMatWheelsDamage", "DebeMatBodyDamage"});
		} else if (Mathf.Approximately(_playerCarNo, 1)) {
			bodyDamage = PlayerPrefs.GetFloat("IntelMatBodyDamage");
			shocksDamage = PlayerPrefs.GetFloat("IntelMatShocksDamage");
			wheelsDamage = PlayerPrefs.GetFloat("IntelMatWheelsDamage");
			gearBoxDamage = PlayerPrefs.GetFloat("IntelMatGearBoxDamage");
			engineDamage = PlayerPrefs.GetFloat("IntelMatEngineDamage");
			damagePlayerPrefs = new Array(new object [] {"IntelMatEngineDamage", "IntelMatGearBoxDamage", "IntelMatShocksDamage", "IntelMatWheelsDamage", "IntelMatBodyDamage"});
		} else if (Mathf.Approximately(_playerCarNo, 2)) {
			bodyDamage = PlayerPrefs.GetFloat("RedBaronMatBodyDamage");
			shocksDamage = PlayerPrefs.GetFloat("RedBaronMatShocksDamage");
			wheelsDamage = PlayerPrefs.GetFloat("RedBaronMatWheelsDamage");
			gearBoxDamage = PlayerPrefs.GetFloat("RedBaronMatGearBoxDamage");
			engineDamage = PlayerPrefs.GetFloat("RedBaronMatEngineDamage");
			damagePlayerPrefs = new Array(new object [] {"RedBaronMatEngineDamage", "RedBaronMatGearBoxDamage", "RedBaronMatShocksDamage", "RedBaronMatWheelsDamage", "RedBaronMatBodyDamage"});
		}
		partsDamage = new Array(new object [] {engineDamage, gearBoxDamage, shocksDamage, wheelsDamage, bodyDamage});
	}

	public virtual void OnGUI ()
	{
		// topBar_trans must carry a TopBar; its titleBar_height sets the cash tab height.
		var titleBar = ((TopBar)(topBar_trans).gameObject.GetComponent(typeof(TopBar)));
		var cashTabHeight = titleBar.titleBar_height/1.2f;
		float cashTabWidth = (Screen.width/8);
		var cashTab_xPos = Screen.width - cashTabWidth*1.2f;
		float cashTab_yPos = 0;

		float dashBoardWidth = Screen.width/6;
		var dashBoardHeight = Screen.height/12.5f;
		var dashBoard_xPos = Screen.width - dashBoardWidth*1.2f;
		var dashBoard_yPos = Screen.height - dashBoardHeight*1.3f;
		
		var cashTabRect = new Rect(cashTab_xPos, cashTab_yPos, cashTabWidth, cashTabHeight);
		var dashBoardRect = new Rect(dashBoard_xPos, dashBoard_yPos, dashBoardWidth, dashBoardHeight);
		
		// Padding comes from the style's name length. For example, a 4-letter name gives left 8
		// and top 2, since 2.67 is truncated.
		cashTabStyle.padding.left = (cashTabStyle.name.ToString().Length*2);
		cashTabStyle.padding.top = (int)(cashTabStyle.name.ToString().Length/1.5f);
		cashTabStyle.fontSize = (int)(cashTabHeight/4);
		GUI.Label(cashTabRect,"CA$H", cashTabStyle);
		
		dashboardBtnStyle.fontSize = (int)(dashBoardHeight/2);
		if (GUI.Button(dashBoardRect, "DASHBOARD", dashboardBtnStyle)) {
			Application.LoadLevel("Dashboard");
		}
		
		cashStyle.fontSize = (cashTabStyle.fontSize*2);
		cashStyle.padding.left = (int)(cashTabWidth/7.5f);
		cashStyle.padding.top = (int)(cashTabHeight/3);
		var _cash = PlayerPrefs.GetFloat("Cash");
		GUI.Label(cashTabRect, _cash.ToString(), cashStyle);
		
		// overall_xPos is kept within finalXPos's bounds, so after a drag past either end the strip
		// follows the next drag back at once.
		if ((Input.touchCount > 0)) {
			if ((Input.GetTouch(0).phase == TouchPhase.Moved)) {
				touchDelta = (Input.GetTouch(0).deltaPosition.x);
				// Drag is scaled threefold, so a 5-pixel swipe moves the strip 15.
				overall_xPos = (overall_xPos + (touchDelta*3));
			}
		}

		for (var i = 0; i < parts.Length; i++) {
			var partW = Screen.height/2.3f;
			var partH = Screen.height/2.1f;
			// The scroll range is the gap between screen and strip width. For example, height 460
			// gives partW 200, so five parts are 1050 wide; with width 800, the offset is held to
			// [-250, 1].
			var minXPos = Mathf.Abs(Screen.width - ((partW+10)*parts.Length));
			var finalXPos = Mathf.Clamp(overall_xPos, -minXPos, 1);
			overall_xPos = finalXPos;
			var statusWidth = partW;
			var statusHeight = partH/5.5f;
			var repairBtnWidth = partW/2;
			var repairBtnHeight = partH/7.5f;
			float indSpacing = 15;
			// Convert.ToInt32 rounds the stored float, then Damage divides by 10. For example,
			// 345.6 → 346 → 34 pixels of bar, capped at one part width.
			damage = Mathf.Clamp(this.Damage(System.Convert.ToInt32(partsDamage[i])),0, partW);
			var part_yPos = (Screen.height/2.3f) - (partH/2);
			var status_yPos = part_yPos + partH + indSpacing;
			// Moving by a quarter of the part width centers the half-width button under its part.
			var repair_xPos = finalXPos + repairBtnWidth/2;
			var repair_yPos = status_yPos + statusHeight/1.2f;
			var partRect = new Rect(finalXPos + ((partW+10)*i), part_yPos, partW, partH);
			var statusRect = new Rect(finalXPos + ((partW+10)*i), status_yPos, statusWidth, statusHeight);
			var repairRect = new Rect(repair_xPos + ((partW+10)*i), repair_yPos, repairBtnWidth, repairBtnHeight);
			var damageBgRect = new Rect(finalXPos + ((partW+10)*i), part_yPos + partH, partW, indSpacing);
			var damageRect = new Rect(finalXPos + ((partW+10)*i), part_yPos + partH, damage, indSpacing);
			// damage is always a whole number or partW, so exactly one of these two labels is
			// drawn.
			if (Mathf.Approximately(damage, 0)) {
				statusBoxStyle.fontSize = (int)(statusHeight/3);
				GUI.Label(statusRect, "Good Condition", statusBoxStyle);
			}
			if (damage > 0.1f) {
				statusBoxStyle.fontSize = (int)(statusHeight/2);
				// The index is raised to at least 1, so parts 0 and 1 both pay the full damage.
				// For example, damage 34 on part 3 costs round(11.33) = 11.
				var repairCost = Mathf.Round(damage/(Mathf.Clamp(i, 1, parts.Length)));
				GUI.Label(statusRect, ("$ " + repairCost), statusBoxStyle);
				if (GUI.Button(repairRect, "SERVICE", repairBtnStyle))
				{
					// If cash is short, the press does nothing. Resetting damage here does not
					// change this pass's bar, which was already sized.
					if (repairCost <= _cash) {
						damage = 0;
						var left = (_cash - repairCost);
						PlayerPrefs.SetFloat("Cash", left);
						PlayerPrefs.SetFloat((damagePlayerPrefs[i] as string), damage);
					}
				}
			}
			defaultPartsStyle.normal.background = parts[i];
			GUI.Label(partRect, string.Empty, defaultPartsStyle);
			GUI.Label(damageBgRect, string.Empty, damageBGStyle);
			GUI.Label(damageRect, string.Empty, damageStyle);
			// The font is set after the button is drawn, so it applies to later parts and later
			// passes.
			repairBtnStyle.fontSize = (int)(repairBtnHeight/2);
		}
	}
	
	/// <summary>
	/// Integer division truncates, so 57 gives 5 and any value below 10 gives 0.
	/// </summary>
	public int Damage(int value)
	{
		return value/10;
	}
}
