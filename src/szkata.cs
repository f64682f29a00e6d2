/*
 * Turns a chest object into a one-time random power pickup. When an object tagged "Player" first
 * collides with it, the chest opens and is counted in daneIn.allTreasures. From then on, Update
 * rolls a number from 1 to 6 each frame. On the first roll that names a power whose flag on
 * control is still false, it grants that power into the next free slot and destroys the chest. The
 * slot is read from control.skillNumber, which is also the count of filled slots, so every chest
 * shares its progress through the fields on control rather than through state of its own. The
 * inspector supplies six pairs of effect and icon objects, plus one shared prefab, for what gets
 * spawned.
 */
using UnityEngine;

[System.Serializable]
public class szkata : MonoBehaviour
{
	/// <summary>
	/// Spawned at the chest's exact position on every grant, whatever power is rolled, next to the
	/// power-specific pair.
	/// </summary>
	public GameObject prefab;
	/// <summary>
	/// The mocN objects are picked by the roll: mocN is spawned for roll N at the chest's x and y,
	/// with z forced to -3.
	/// </summary>
	public GameObject moc1;
	/// <summary>
	/// Each mocNGUI is the icon for roll N, placed at y 0.8 and z 0. Its x comes from the slot
	/// being filled, not from the power, so one icon can land in any of the six x positions.
	/// </summary>
	public GameObject moc1GUI;
	public GameObject moc2;
	public GameObject moc2GUI;
	public GameObject moc3;
	public GameObject moc3GUI;
	public GameObject moc4;
	public GameObject moc4GUI;
	public GameObject moc5;
	public GameObject moc5GUI;
	public GameObject moc6;
	public GameObject moc6GUI;

	/// <summary>
	/// Public, so the inspector shows the latest roll, 1 to 6. It is rewritten every open frame and
	/// tested by every grant block below.
	/// </summary>
	public int a;
	/// <summary>
	/// Stays false until the first player contact. Nothing here sets it back, so once opened the
	/// chest rolls every frame until it is destroyed.
	/// </summary>
	private bool szkataOpen;

	void Start ()
	{
		// Matches the field's default; Update does nothing until OnCollisionEnter2D flips this.
		szkataOpen = false;
	}

	/// <summary>
	/// While open, rolls once per frame until a roll hits an unowned power. The matching block then
	/// sets both power flags, spawns the effect, icon and prefab, fills the slot, advances
	/// skillNumber and destroys the chest. With all six slots full it is destroyed with nothing
	/// granted.
	/// </summary>
	void Update ()
	{
		// Nothing at all happens on frames before the chest has been opened.
		if(szkataOpen)
		{
			// Random.Range with int arguments excludes the upper bound, so this yields 1 to 6 with
			// equal odds. With k powers already owned, a frame grants with chance (6-k)/6. For
			// example, with four owned the chance is 2 in 6, so the chest takes three frames on
			// average.
			a = Random.Range(1,7);
			// The blocks below fill slots one to six. With all six full none matches, so the
			// chest goes.
			if(control.skillNumber > 5)
			Destroy(gameObject);
		
				// Destroy only takes effect at the end of the frame, so execution carries on into
				// these blocks even after a Destroy call. The blocks are plain ifs tested in
				// order. A grant raises skillNumber, so the next block's test also passes in the
				// same frame, but it sees the same roll, whose flag was just set, so nothing more
				// is granted. If all six flags are already true while skillNumber is under six, no
				// block matches and the chest rolls again every frame.
				if(control.skillNumber == 0)
			{
			// Each test pairs one roll value with one flag. An owned power fails the != true
			// check, so a repeated roll grants nothing and the chest waits for the next frame's
			// roll.
			if(a==1 && control.strength!=true)
			{
				// Setting the flag before anything else is what blocks the later slot blocks,
				// which run in this same frame with the same roll, from granting this power again.
				control.strength=true;
				control.mocStrength = true;
				Instantiate (moc1, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				// Icon x is 0.05 plus 0.1 times skillNumber before the increment. That runs from
				// 0.05 for slot one to 0.55 for slot six.
				Instantiate (moc1GUI, new Vector3 (0.05f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				// Order matters here: the icon x above and the skill1 field below are both chosen
				// by the value before this increment.
				control.skillNumber = control.skillNumber + 1;
				// Records which power, 1 to 6, fills slot one. It uses the same number as the
				// roll.
				control.skill1 = 1;
				// The chest only disappears at the end of the frame; the rest of Update still
				// runs.
				Destroy(gameObject);
			}
			// Roll 2 is tied to the speede flag and mocSpeed, spelled as they stand.
			if(a==2 && control.speede!=true)
			{
				control.speede=true;
				control.mocSpeed = true;
				Instantiate (moc2, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc2GUI, new Vector3 (0.05f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill1 = 2;
				Destroy(gameObject);
			}
			if(a==3 && control.shield!=true)
			{
				control.shield=true;
				control.mocShield = true;
				Instantiate (moc3, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc3GUI, new Vector3 (0.05f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill1 = 3;
				Destroy(gameObject);
			}
			if(a==4 && control.skull!=true)
			{
				control.skull=true;
				control.mocSkull = true;
				Instantiate (moc4, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc4GUI, new Vector3 (0.05f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill1 = 4;
				Destroy(gameObject);
			}
			if(a==5 && control.heart!=true)
			{
				control.heart=true;
				control.mocHeart = true;
				Instantiate (moc5, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc5GUI, new Vector3 (0.05f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill1 = 5;
				Destroy(gameObject);
			}
			// Roll 6 is tied to fly; this is the last power check for the first slot.
			if(a==6 && control.fly!=true)
			{
				control.fly=true;
				control.mocFly = true;
				Instantiate (moc6, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc6GUI, new Vector3 (0.05f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill1 = 6;
				Destroy(gameObject);
			}
		}
				// Second slot: the same six grants as the first block, differing only in icon x
				// 0.15 and the skill2 field. In the frame of a first-slot grant, this block runs
				// straight after it, and the just-set flag stops the same roll from matching.
				if(control.skillNumber == 1)
			{
			if(a==1 && control.strength!=true)
			{
				control.strength=true;
				control.mocStrength = true;
				Instantiate (moc1, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				// For example, a roll of 1 with one slot filled places this icon at x 0.15, beside
				// the slot-one icon at 0.05.
				Instantiate (moc1GUI, new Vector3 (0.15f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				// Stores the roll, so skill2 names the power held in the second slot.
				control.skill2 = 1;
				Destroy(gameObject);
			}
			if(a==2 && control.speede!=true)
			{
				control.speede=true;
				control.mocSpeed = true;
				Instantiate (moc2, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc2GUI, new Vector3 (0.15f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill2 = 2;
				Destroy(gameObject);
			}
			if(a==3 && control.shield!=true)
			{
				control.shield=true;
				control.mocShield = true;
				Instantiate (moc3, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc3GUI, new Vector3 (0.15f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill2 = 3;
				Destroy(gameObject);
			}
			if(a==4 && control.skull!=true)
			{
				control.skull=true;
				control.mocSkull = true;
				Instantiate (moc4, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc4GUI, new Vector3 (0.15f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill2 = 4;
				Destroy(gameObject);
			}
			if(a==5 && control.heart!=true)
			{
				control.heart=true;
				control.mocHeart = true;
				Instantiate (moc5, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc5GUI, new Vector3 (0.15f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill2 = 5;
				Destroy(gameObject);
			}
			if(a==6 && control.fly!=true)
			{
				control.fly=true;
				control.mocFly = true;
				Instantiate (moc6, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc6GUI, new Vector3 (0.15f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill2 = 6;
				Destroy(gameObject);
			}
		}
				// Third slot: icon x 0.25, and the power number is written to skill3.
				if(control.skillNumber == 2)
			{
			if(a==1 && control.strength!=true)
			{
				control.strength=true;
				control.mocStrength = true;
				Instantiate (moc1, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				// Slot index 2 gives x 0.05 + 0.2 = 0.25.
				Instantiate (moc1GUI, new Vector3 (0.25f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				// Raises skillNumber to 3, which makes the next block's test pass in this same
				// frame. That block cannot grant, because this power's flag is now set.
				control.skillNumber = control.skillNumber + 1;
				control.skill3 = 1;
				Destroy(gameObject);
			}
			if(a==2 && control.speede!=true)
			{
				control.speede=true;
				control.mocSpeed = true;
				Instantiate (moc2, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc2GUI, new Vector3 (0.25f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill3 = 2;
				Destroy(gameObject);
			}
			if(a==3 && control.shield!=true)
			{
				control.shield=true;
				control.mocShield = true;
				Instantiate (moc3, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc3GUI, new Vector3 (0.25f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill3 = 3;
				Destroy(gameObject);
			}
			if(a==4 && control.skull!=true)
			{
				control.skull=true;
				control.mocSkull = true;
				Instantiate (moc4, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc4GUI, new Vector3 (0.25f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill3 = 4;
				Destroy(gameObject);
			}
			if(a==5 && control.heart!=true)
			{
				control.heart=true;
				control.mocHeart = true;
				Instantiate (moc5, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc5GUI, new Vector3 (0.25f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill3 = 5;
				Destroy(gameObject);
			}
			if(a==6 && control.fly!=true)
			{
				control.fly=true;
				control.mocFly = true;
				Instantiate (moc6, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc6GUI, new Vector3 (0.25f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill3 = 6;
				Destroy(gameObject);
			}
		}
				// Fourth slot: icon x 0.35, and the power number goes into skill4.
				if(control.skillNumber == 3)
			{
			if(a==1 && control.strength!=true)
			{
				control.strength=true;
				control.mocStrength = true;
				Instantiate (moc1, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc1GUI, new Vector3 (0.35f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				// Raises skillNumber to 4.
				control.skillNumber = control.skillNumber + 1;
				control.skill4 = 1;
				Destroy(gameObject);
			}
			if(a==2 && control.speede!=true)
			{
				control.speede=true;
				control.mocSpeed = true;
				Instantiate (moc2, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc2GUI, new Vector3 (0.35f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill4 = 2;
				Destroy(gameObject);
			}
			if(a==3 && control.shield!=true)
			{
				control.shield=true;
				control.mocShield = true;
				Instantiate (moc3, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc3GUI, new Vector3 (0.35f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill4 = 3;
				Destroy(gameObject);
			}
			if(a==4 && control.skull!=true)
			{
				control.skull=true;
				control.mocSkull = true;
				Instantiate (moc4, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc4GUI, new Vector3 (0.35f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill4 = 4;
				Destroy(gameObject);
			}
			if(a==5 && control.heart!=true)
			{
				control.heart=true;
				control.mocHeart = true;
				Instantiate (moc5, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc5GUI, new Vector3 (0.35f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill4 = 5;
				Destroy(gameObject);
			}
			if(a==6 && control.fly!=true)
			{
				control.fly=true;
				control.mocFly = true;
				Instantiate (moc6, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc6GUI, new Vector3 (0.35f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill4 = 6;
				Destroy(gameObject);
			}
		}
				// Fifth slot: icon x 0.45, and the power number goes into skill5. By now only two
				// powers are unowned, so on average three frames pass before a roll matches.
				if(control.skillNumber == 4)
			{
			if(a==1 && control.strength!=true)
			{
				control.strength=true;
				control.mocStrength = true;
				Instantiate (moc1, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc1GUI, new Vector3 (0.45f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				// Raises skillNumber to 5, which lets the final block run in this frame. That
				// block finds nothing new to grant.
				control.skillNumber = control.skillNumber + 1;
				control.skill5 = 1;
				Destroy(gameObject);
			}
			if(a==2 && control.speede!=true)
			{
				control.speede=true;
				control.mocSpeed = true;
				Instantiate (moc2, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc2GUI, new Vector3 (0.45f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill5 = 2;
				Destroy(gameObject);
			}
			if(a==3 && control.shield!=true)
			{
				control.shield=true;
				control.mocShield = true;
				Instantiate (moc3, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc3GUI, new Vector3 (0.45f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill5 = 3;
				Destroy(gameObject);
			}
			if(a==4 && control.skull!=true)
			{
				control.skull=true;
				control.mocSkull = true;
				Instantiate (moc4, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc4GUI, new Vector3 (0.45f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill5 = 4;
				Destroy(gameObject);
			}
			if(a==5 && control.heart!=true)
			{
				control.heart=true;
				control.mocHeart = true;
				Instantiate (moc5, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc5GUI, new Vector3 (0.45f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill5 = 5;
				Destroy(gameObject);
			}
			if(a==6 && control.fly!=true)
			{
				control.fly=true;
				control.mocFly = true;
				Instantiate (moc6, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc6GUI, new Vector3 (0.45f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill5 = 6;
				Destroy(gameObject);
			}
		}
				// Last slot: icon x 0.55, and the power number goes into skill6. Only one power is
				// unowned here, so each frame has a 1 in 6 chance of a grant.
				if(control.skillNumber == 5)
			{
			if(a==1 && control.strength!=true)
			{
				control.strength=true;
				control.mocStrength = true;
				Instantiate (moc1, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc1GUI, new Vector3 (0.55f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				// skillNumber reaches 6 here, so any chest opened later is destroyed by the
				// skillNumber > 5 check without granting anything.
				control.skillNumber = control.skillNumber + 1;
				// skill6 holds the final power number. After this, all six skillN fields hold
				// distinct values from 1 to 6, since each flag can be granted only once.
				control.skill6 = 1;
				Destroy(gameObject);
			}
			if(a==2 && control.speede!=true)
			{
				control.speede=true;
				control.mocSpeed = true;
				Instantiate (moc2, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc2GUI, new Vector3 (0.55f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill6 = 2;
				Destroy(gameObject);
			}
			if(a==3 && control.shield!=true)
			{
				control.shield=true;
				control.mocShield = true;
				Instantiate (moc3, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc3GUI, new Vector3 (0.55f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill6 = 3;
				Destroy(gameObject);
			}
			if(a==4 && control.skull!=true)
			{
				control.skull=true;
				control.mocSkull = true;
				Instantiate (moc4, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc4GUI, new Vector3 (0.55f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill6 = 4;
				Destroy(gameObject);
			}
			if(a==5 && control.heart!=true)
			{
				control.heart=true;
				control.mocHeart = true;
				Instantiate (moc5, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc5GUI, new Vector3 (0.55f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill6 = 5;
				Destroy(gameObject);
			}
			if(a==6 && control.fly!=true)
			{
				control.fly=true;
				control.mocFly = true;
				Instantiate (moc6, new Vector3 (transform.position.x, transform.position.y, -3), Quaternion.identity);
				Instantiate (moc6GUI, new Vector3 (0.55f, 0.8f, 0), Quaternion.identity);
				Instantiate(prefab, transform.position, Quaternion.identity);
				control.skillNumber = control.skillNumber + 1;
				control.skill6 = 6;
				// As in every block, removal waits until the end of the frame; with no block after
				// this one, Update ends here.
				Destroy(gameObject);
			}
		}
		}
	}
	
	/// <summary>
	/// Unity calls this each time a 2D collision starts, for any other collider, so the test below
	/// filters the contacts.
	/// </summary>
	void OnCollisionEnter2D(Collision2D hit)
	{
		// Only an object tagged "Player" can open the chest. The !szkataOpen guard stops further
		// contacts, made before the chest is gone, from counting it again.
		if(hit.gameObject.tag =="Player" && !szkataOpen)
		{
		szkataOpen = true;
		// Counted when the chest opens, before any power is decided. So a chest that grants
		// nothing because all slots are full still adds one here.
		daneIn.allTreasures ++;
		}
	}
}
