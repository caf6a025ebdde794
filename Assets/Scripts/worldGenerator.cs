/*
 * Extends the level in 30-unit chunks as this object moves along x, places blocks on key presses,
 * and draws the inventory and shop GUI. The chunk list holds the start x of each generated chunk.
 * Update appends a new start, and generateWorld then fills from that last entry to 30 units past
 * it, first with a lower biome and then with the top layer. Static counters and flags are written
 * by the pickup and trigger scripts and read here, and the currentGlass value chosen in the GUI
 * decides what the Z key places.
 */
using UnityEngine;

[System.Serializable]
public class worldGenerator : MonoBehaviour 
{
	public double x = 1;
	public int y;
	/// <summary>
	/// Entries mix the ints added in Start with the doubles added in Update, so every read goes
	/// through Convert.
	/// </summary>
	public UnityScript.Lang.Array chunk = new UnityScript.Lang.Array();	
	
	public double a;
	public double b;
	public static int coin;
	
	public float generate;
	public float topGenerate;
	
	public int type;
	
	/// <summary>
	/// These count the portal and step blocks the Z key can still place; the shop and the debug
	/// buttons add to them.
	/// </summary>
	public int teleportBlock = 5;
	public int stepBlock = 5;
	public static int doWindow0;
	public static int magnifyingGlass;
	/// <summary>
	/// Starts at 1, so the wing glass button works before any type 2 key is picked up;
	/// magnifyingGlass starts at 0.
	/// </summary>
	public static int wingGlass = 1;
	
	public int minecraftGlass = 1;
	public int portalGlass = 1;
	/// <summary>
	/// 0 means none, 1 magnifying, 2 wing, 3 step blocks and 4 portal blocks; only the GUI buttons
	/// set it.
	/// </summary>
	public int currentGlass;
	
	public Transform prefab1;
	public Transform prefab2;
	public Transform prefab3;
	public Transform prefab4;
	public Transform prefab5;
	public Transform prefab6;
	public Transform prefab7;
	
	public Rect windowRect = new Rect (20, 20, 120, 50);
	
	
	public void Start () 
	{
        // Marks the chunks at 0 and 30 as taken, so the first generated chunk starts at 60.
        chunk.Add(0);
        chunk.Add(30);
	}
	
	public void Update () 
	{
		// Looks 10 units ahead: at position 49.6, x becomes 50 + 10 = 60, a multiple of 30, so
		// chunk 60 is generated if it is new.
		x = Mathf.Round(transform.position.x) + 10;
		if (x%30 == 0)
		{
			// The membership check stops the same chunk from being generated again on every frame
			// spent at that x.
			if (!eleContainsInArray(x))
			{
				// The entry must be appended first, because generateWorld takes its start from the
				// last entry.
				chunk.Add(x);
				// Integer Random.Range excludes its maximum, so the lower biome is 1 or 2; the top
				// layer then covers the same span.
				generateWorld(Random.Range(1,3));
				generateWorld(3);
			}
		}
		
		if (Input.GetKeyDown ("p"))
		{
			if (!eleContainsInArray(x))
			{
				// The new start is the last entry plus 30, not x: with chunk [0, 30, 60], pressing
				// P adds 90. The guard above still tests x.
				y = System.Convert.ToInt32(chunk[chunk.length-1]);
				y += 30;
				chunk.Add(y);
				print (y);
				print (chunk);
				generateWorld(Random.Range(1,3));
				generateWorld(3);
			}
		}
			
		// A portal block goes 2 ahead and 8 up only while glass 4 is selected, and each press uses
		// one.
		if (Input.GetKeyDown ("z") && teleportBlock>0 && currentGlass == 4)
		{
			Instantiate (prefab5, new Vector3(transform.position.x + 2, transform.position.y + 8, 0), Quaternion.identity);	
			teleportBlock--;
		}
		
		if (Input.GetKeyDown ("z") && stepBlock>0 && currentGlass == 3)
		{
			Instantiate (prefab3, new Vector3(transform.position.x + 2, transform.position.y, 0), Quaternion.identity);	
			stepBlock--;
		}
		
		if (Input.GetKeyDown ("q"))
			Instantiate(prefab7, new Vector3(transform.position.x + 5, transform.position.y + 2, 0), Quaternion.identity);
            
		if (Input.GetKeyDown ("escape"))
			Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Compares the values as doubles, so a boxed int 30 matches 30.0; a null or empty list gives
	/// false.
	/// </summary>
	public bool eleContainsInArray(object element){
	    if (chunk != null && chunk.length > 0)
	    {
	    	for (int i = 0; i < chunk.length; i++){
	        	if (System.Convert.ToDouble(chunk[i]) == System.Convert.ToDouble(element))
		            return true;
		    }
		}
	        return false;
	}

	public void generateWorld (object biome)
	{
		// The span runs from the last chunk start to 30 past it, for example from 60 to 90.
		float max = System.Convert.ToSingle(chunk[chunk.length-1]);
		float min = max + 30;
		int y = 0;
		
		if (!Equals(biome, 3)) // the top world's pass follows the biome's, on the same floors
		{
			Instantiate (prefab1, new Vector3(max + 15, 0, 0), Quaternion.identity);
			Instantiate (prefab2, new Vector3(max + 15, 8, 0), Quaternion.identity);
		}
		
		if (Equals(biome, 1))
		{
			generate = max;
			// Walks one unit at a time; about 4 steps in 9 place a prefab3 at height y + 0.7, and
			// after a placed block y rises one time in four and otherwise falls by one.
			while (generate < min)
			{
				if (Random.Range(1.0f, 10.0f) <= 5)
				{
					Instantiate (prefab3, new Vector3 (generate, (y + 0.7f), 0), Quaternion.identity);
	
					if (Random.Range(1.0f, 3.0f) < 1.5f)
					{
						if (y > 5)
						{
							// Above 5, y resets to 0 three times in four and otherwise drops by 2,
							// before the rise below.
							if (Random.Range(1.0f, 5.0f) <= 4)
								y = 0;
							else
								y -= 2;
						}
							
						if (y<0)
							y++;
						else
							y++;
					}
					else
						y--;
				}
				generate += 1;				
			}
		}
		else if (Equals(biome, 2))
		{
			generate = max;
			// About three steps in four place a prefab4 at height 2.5 and then jump 11 units; the
			// other steps move on by 1.
			while (generate < min)
			{
				if (Random.Range(1.0f, 5.0f) <= 4)
				{	
					Instantiate (prefab4, new Vector3 (generate, 2.5f, 0), Quaternion.identity);
					
					// One placement in four also gets a prefab5 at height 10.5, set between 2.5
					// and 0.5 units back from the prefab4.
					if (Random.Range(1.0f, 5.0f) <= 2)
						Instantiate (prefab5, new Vector3 (generate - 3.5f + Random.Range(1.0f, 3.0f), 10.5f, 0), Quaternion.identity);
					
					generate += 10;
				}
				generate += 1;				
			}
		}
		else if (Equals(biome, 3))
		{		
			// The cast truncates the float draw, so type is mostly 1 to 40: 1 and 2 give fixed
			// shapes, above 34 gives a single block, and the rest leave a gap.
			type = (int)Random.Range(1.0f, 41.0f);
			topGenerate = max;
				while (topGenerate < min)
				{					
					// Builds six columns of prefab6 around height y + 9.5, then draws a new type
					// that the checks below use in the same pass.
					if (type == 1)
					{
						y = Random.Range(0, 2);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);	
						
						topGenerate += 1;
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						
						topGenerate += 1;
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						
						topGenerate += 1;
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 8.5f), 0), Quaternion.identity);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 10.5f), 0), Quaternion.identity);
						
						topGenerate += 1;
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 10), 0), Quaternion.identity);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9), 0), Quaternion.identity);
						
						topGenerate += 1;
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						
						topGenerate += 1;
						type = (int)Random.Range(1.0f, 41.0f);
					}
					
					// Builds a solid 3 by 3 square of prefab6, with rows at y + 8.5, 9.5 and 10.5.
					if (type == 2)
					{
						y = Random.Range(0, 3);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 8.5f), 0), Quaternion.identity);	
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 10.5f), 0), Quaternion.identity);
						
						topGenerate += 1;
						
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 8.5f), 0), Quaternion.identity);	
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 10.5f), 0), Quaternion.identity);
						
						topGenerate += 1;
						
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 8.5f), 0), Quaternion.identity);	
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 10.5f), 0), Quaternion.identity);
						
						topGenerate += 1;
						type = (int)Random.Range(1.0f, 41.0f);
					}

					if (type > 34)
					{
						y = Random.Range(0, 3);
						Instantiate (prefab6, new Vector3 (topGenerate, (y + 9.5f), 0), Quaternion.identity);
						type = (int)Random.Range(1.0f, 41.0f);
					}
					else
						type = (int)Random.Range(1.0f, 41.0f);
					
					// Every pass advances at least one unit, and a shape can carry topGenerate
					// past the end of the span.
					topGenerate += 1;
					
				}

				// The prefab7 placed here takes its x from generate, where the lower biome's walk
				// stopped, at height 0.7.
				if (Random.Range(1.0f, 101.0f) == 100)
				{
					Instantiate(prefab7, new Vector3 (generate, 0.7f, 0), Quaternion.identity);
				}

		}
	}
	

	public void OnGUI()
     {	
        // The rect is rebuilt on each GUI call, so the shop window opens with its corner at the
        // centre of the screen.
        Rect rect = new Rect (Screen.width / 2, Screen.height / 2, 220, 90); // Sets up Rect

        if (doWindow0 == 1) // Once the collider is triggered, display the shop
        {
            // DoMyWindow draws the buy buttons inside this window and uses the shared coin count.
            rect = GUI.Window (0, rect, DoMyWindow, "Shop");
            print ("true:");
        }

        // Each of these three buttons adds 10 to its counter per click.
        if(GUI.Button(new Rect(10,10,150,20), "Teleport Blocks left: " + teleportBlock))
        {
                teleportBlock += 10;
        }
        
        if(GUI.Button(new Rect(10,40,150,20), "Step Blocks left: " + stepBlock))
        {
                stepBlock += 10;
        }
        
        if(GUI.Button(new Rect(10,70,150,20), "Coins: " + coin))
	     {
	             coin += 10;
	     }
	        
        // The button is always drawn, but a click only acts after a type 1 key has set
        // magnifyingGlass; it then scales topPlayer to 2, as growBigger does.
        if (GUI.Button (new Rect (Screen.width/2 - 120, 10, 120, 20), "1:Magnifying Glass") && magnifyingGlass == 1)
        {
        	Vector3 topPlayerScale = GameObject.Find("topPlayer").transform.localScale;
        	topPlayerScale.x = 2;
        	topPlayerScale.y = 2;
        	topPlayerScale.z = 2;
        	GameObject.Find("topPlayer").transform.localScale = topPlayerScale;
          	currentGlass = 1;
        }
        
        if (GUI.Button (new Rect (Screen.width/2, 10, 120, 20), "2:Wing Glass") && wingGlass == 1)
       	{
       		// Gets the ThirdPersonController on this same object and sets its jumpHeight to 2.
       		ThirdPersonController playerController = (ThirdPersonController)gameObject.GetComponent(typeof(ThirdPersonController));
            playerController.jumpHeight = 2;
            currentGlass = 2;
        }
        
        // Choosing 3 or 4 is what enables the Z key placements in Update.
        if (GUI.Button (new Rect (Screen.width/2 - 120, 35, 120, 20), "3:Minecraft Glass"))
           	currentGlass = 3;
        
        if (GUI.Button (new Rect (Screen.width/2, 35, 120, 20), "4:Portal Glass"))
            currentGlass = 4;
         
        // Clicking the readout resets the selection to 0, which turns Z placement off.
        if (GUI.Button (new Rect (Screen.width/2 + 120, 10, 115, 20), "Current Glass: " + currentGlass))
       		currentGlass = 0;
     }
    
  public void DoMyWindow (int windowID)
      {
          // Each click buys one block for one coin and does nothing once coin reaches 0.
          if (GUI.Button (new Rect (10,20,200,20), "Buy Portal Blocks @ $1 each") && coin > 0)
          {
          	teleportBlock +=1;
          	coin -=1;
          }          		
              
          if (GUI.Button (new Rect (10,50,200,20), "Buy Minecraft Blocks @ $1 each") && coin > 0)
          {
              stepBlock +=1;
              coin -=1;
          }          		
      }
}
