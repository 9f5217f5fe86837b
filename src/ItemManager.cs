/*
 * Switches the object's sprite among imgs and saves the chosen index in PlayerPrefs under the game
 * object's name; Awake restores it when CheckSpriteAwake is set. Each change is passed on to
 * ChildOJ before this object updates, so a chain of linked ItemManagers switches together.
 * ChangeItem and AutoChange also play a sound and spawn a random effect when the object is active
 * and the new sprite is not null. All three changers do nothing while Time.timeScale is 0.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
    public bool CheckSpriteAwake;
	public Sprite[] imgs;
    private SpriteRenderer render;
    public ItemManager ChildOJ;
    public SoundEffect SoundEff;
    public EffDoneAction EffManager;
    public int IndexDefault;
    public CharControl charcontrol;
    public int index;
    void Awake()
    {
        if (CheckSpriteAwake)
        {
            // The saved index must lie within imgs. A missing key reads as 0, so when IndexDefault
            // is 0 nothing is restored and the sprite set in the Inspector stays.
            if (PlayerPrefs.GetInt(gameObject.name) >= 0 && PlayerPrefs.GetInt(gameObject.name) != IndexDefault && imgs[PlayerPrefs.GetInt(gameObject.name)] != null)
            {
                index = PlayerPrefs.GetInt(gameObject.name);
                render = GetComponent<SpriteRenderer>();
                render.sprite = imgs[PlayerPrefs.GetInt(gameObject.name)];
                if (ChildOJ != null)
                {
                    ChildOJ.GetComponent<ItemManager>().ChangeItem(index);
                }
            }
        }

    }
	// Use this for initialization
	void Start () {
	
	}
	
    
	// Update is called once per frame
	void Update () {
	
	}
    public void ChangeSpriteDefault()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        render = GetComponent<SpriteRenderer>();
        render.enabled = true;
        render.sprite = imgs[IndexDefault];
        PlayerPrefs.SetInt(gameObject.name, IndexDefault);
        if (ChildOJ != null)
        {
            ChildOJ.ChangeSpriteDefault();
        }
    }
	public void ChangeItem(int indexTmp){
        if (Time.timeScale == 0)
        {
            return;
        }
        render = GetComponent<SpriteRenderer>();

        // The child gets the same index, so its imgs must be at least as long as the index passed
        // in.
        if (ChildOJ != null)
        {
            ChildOJ.ChangeItem(indexTmp);
        }
        index = indexTmp;
        render.sprite=imgs[indexTmp];
        PlayerPrefs.SetInt(gameObject.name, indexTmp);
        // An inactive object still saves the choice but gets no sound, effect or reaction.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (imgs[indexTmp]!=null)
        {
            if (SoundEff != null)
                SoundEff.PlayAudioFinishAction();
            if (EffManager != null)
            {
                EffManager.CreatEff(transform);
            }
        }
        if (charcontrol != null)
        {
            // Range(0, 2) returns 0 or 1, so the character smiles on about half of the changes.
            int a = Random.Range(0, 2);
            if (a == 0)
            {
                charcontrol.Smile();
            }
        }
        
      
	}
    public void AutoChange()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        render = GetComponent<SpriteRenderer>();
        
        if (ChildOJ != null)
        {
            ChildOJ.AutoChange();
        }

        // Cycles with wrap-around, so with three images the index runs 0, 1, 2, 0. The child
        // advances its own index, not this one.
        if (index < imgs.Length-1)
        {
            index++;
        }
        else
        {
            index=0;
        }
        render.enabled = true;
        render.sprite = imgs[index];
        PlayerPrefs.SetInt(gameObject.name, index);
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (imgs[index] != null)
        {
            if (EffManager != null)
            {
                EffManager.CreatEff(transform);
            }
            if (SoundEff != null)
            {
                SoundEff.PlayAudioFinishAction();
            }
        }
    }

	public Sprite GetSprite(){
        return imgs[index];

	}
}
