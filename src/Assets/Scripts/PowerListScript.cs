/*
 * Keeps up to four power-up icons in a fixed row of slot sprites, ordered by when each was queued.
 * Queue adds a new ID to the first free slot, or, if the ID is already present, removes it and
 * queues it again at the back. Remove shifts later entries left and blanks the last slot with
 * icons[4]. Item records for each slot whether it is in use and which ID it holds.
 */
using UnityEngine;
using System.Collections;

public class PowerListScript : MonoBehaviour {
    public Sprite[] icons = new Sprite[5];
	public GameObject[] slots = new GameObject[4];
	/// <summary>
	/// Parallel to slots: entry i says whether slot i is filled and with which icon ID, or -1 when
	/// empty.
	/// </summary>
	private Item[] slotEnabled = new Item[4];
	int numEnabled;

	public Vector2 one = new Vector2(.6f,17.25f);
	public Vector2 two = new Vector2(1.4f,17.25f);
	public Vector2 three = new Vector2(2.2f,17.25f);
	public Vector2 four = new Vector2(3,17.25f);

	void OnGUI()
	{

	}

	void Resize()
	{
		if (numEnabled == 2)
		{

		}
	}
	void Awake() {
        Clear();
		slots[0].transform.position = one;
		slots[1].transform.position = two;
		slots[2].transform.position = three;
		slots[3].transform.position = four;
	}

	public void Clear() {
		for(int i=0; i < 4; i++){
			slotEnabled[i] = new Item();
		}
	}

	public void Queue(int powerupID) {
		int location = Find(powerupID);
		if(location != -1) {//it's already in the list
			try
			{
				Remove(powerupID);//remove it.
				// After Remove the ID is no longer found, so this call takes the else branch and
				// appends it: [2,0,3] queued with 0 becomes [2,3,0].
				Queue(powerupID); //and queue it again at the back.
			}
			catch
			{
				Time.timeScale = .1f;
				Debug.LogError("index = " + location);
				Debug.LogError("powerupID = " + powerupID);
			}
		}
		else { //it isn't in the list
			location = FindEmpty(); //get first empty slot
			// When all four slots are filled, the new power-up is dropped.
			if (location == -1) { Debug.LogError("-1"); return; }//if no empty slot, stop.
			try
			{
				SpriteRenderer slot = slots[location].GetComponent<SpriteRenderer>(); //otherwise, when we find a spot, set it
				slot.sprite = icons[powerupID];
				slotEnabled[location].Set(true,powerupID);
			}
			catch
			{
				Time.timeScale = .1f;
				Debug.LogError("index = " + location);
			}

		}
	}

	private int FindEmpty() {
		for (int i = 0; i < 4; i++) {
			if (!slotEnabled[i].GetState()) {
				return i;
			}
		}
		Debug.LogError("FULL?");
		return -1;
	}
    
    private int Find(int powerupID) {
        for (int i = 0; i < 4; i++) {
            if (slotEnabled[i].GetID() == powerupID){ 
                return i;
            }
        }
        return -1;
    }

    public void Remove(int powerupID) {
        int index = Find(powerupID);
        //we found it.
        if (index != -1) {

            //move items back one
            for (int i = index; i < 3; i++) {
                SpriteRenderer nullSlot = slots[i].GetComponent<SpriteRenderer>();
                try
				{
					// An empty next slot has ID -1, so indexing icons throws and the catch shows
					// icons[4] instead.
					nullSlot.sprite = icons[slotEnabled[i + 1].GetID()];
				}
				catch
				{
					nullSlot.sprite = icons[4];
				}
                slotEnabled[i].Set(slotEnabled[i + 1].GetState(), slotEnabled[i+1].GetID());
            }
            
            //nullify from the back.
            SpriteRenderer nullSlot2 = slots[3].GetComponent<SpriteRenderer>();
            nullSlot2.sprite = icons[4];

            // The last slot is freed after every removal, since each later entry has moved left by
            // one.
            slotEnabled[3].Set(false,-1);
        }
    }

	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Slot record: enabled marks the slot as in use, and ID is the power-up's index into icons, or
	/// -1.
	/// </summary>
	public class Item{
		bool enabled;
		int ID;

		public Item() {
			enabled = false; ID = -1;
		}

		public Item(int powerupID, bool bOn) {
			enabled=bOn; ID = powerupID;
		}

		public int GetID() {return ID;}
		public void Set(bool state,int powerupID){enabled = state; ID = powerupID;}

		public void Enable() {enabled = true;}
		public bool GetState() {return enabled;}
		public void Disable() {enabled = false;}
	}
}
