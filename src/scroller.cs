/*
 * Spawns letters on a timer, one character of a built-in text per tick, wrapping to the start
 * after the last character. Characters without a sprite spawn nothing but still use a tick, which
 * leaves a gap. Every letter reads and grows the static offset.
 */
using UnityEngine;

public class scroller : MonoBehaviour {
	public static float offset =0;
	public Sprite[] letterSprites;
	public GameObject letter;
	public Vector3 startPos;
	private string shoutouts = "we go bass to mouth with    fnuque    guideline    inque    fnuque    darklite    titan    edge of panic    trsi    pandacube    lnx    desire    limp ninja    xxx    fairlight    kewlers    scenesat    attention whore    dub    tpb        and  of  course  the  fishcenter  crew  for  making  the  most  amazing  show    thank you guys                                            ";
	public float spawnRate;
	public float delay;
	private int i;

	// Use this for initialization
	void Start () {
		letterSprites = Resources.LoadAll<Sprite>("jokerman_spritesheet");
		StartScroller ();
	}

	public void StartScroller(){
		// Each call adds another repeating schedule: SpawnLetter runs first after delay seconds,
		// then every spawnRate seconds.
		InvokeRepeating ("SpawnLetter", delay, spawnRate);
	}
	void SpawnLetter(){
		int letterNr = GetLetterNr (shoutouts [i]);
		if (letterNr != -1) {
				
				// No position is passed here; the spawned letter places itself at its own startPos
				// in Start.
				GameObject newLetter = (GameObject)Instantiate (letter);
				newLetter.GetComponent<SpriteRenderer> ().sprite = letterSprites [letterNr];
				

		}
		if (i < shoutouts.Length-1)	{
			i++;		
		} else {
			i = 0;
		}
		
	}
	int GetLetterNr(char letter){
		int returnVal = -1;
		// This reads the character at the current i, so i must be advanced only after this lookup.
		// Results 0–25 assume the loaded sheet holds a–z in that order.
		switch( shoutouts[i] ) { 
		case 'a': returnVal = 0;break;
		case 'b': returnVal = 1;break;
		case 'c': returnVal = 2;break;
		case 'd': returnVal = 3;break;
		case 'e': returnVal = 4;break;
		case 'f': returnVal = 5;break;
		case 'g': returnVal = 6;break;
		case 'h': returnVal = 7;break;
		case 'i': returnVal = 8;break;
		case 'j': returnVal = 9;break;
		case 'k': returnVal = 10;break;
		case 'l': returnVal = 11;break;
		case 'm': returnVal = 12;break;
		case 'n': returnVal = 13;break;
		case 'o': returnVal = 14;break;
		case 'p': returnVal = 15;break;
		case 'q': returnVal = 16;break;
		case 'r': returnVal = 17;break;
		case 's': returnVal = 18;break;
		case 't': returnVal = 19;break;
		case 'u': returnVal = 20;break;
		case 'v': returnVal = 21;break;
		case 'w': returnVal = 22;break;
		case 'x': returnVal = 23;break;
		case 'y': returnVal = 24;break;
		case 'z': returnVal = 25;break;
		default: returnVal = -1;break;
		}
		return returnVal;
	}
}
