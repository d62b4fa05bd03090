/*
 * Places a random number of coins on empty map cells, registers each in MapInformation, and makes
 * each one green with a chance of 1 in greenCoinOneIn.
 */
using UnityEngine;

public class CoinSpawner : MonoBehaviour {
	public MapInformation mapInformation;
	public GameObject coin;
	public GameObject greenCoin;
	public int greenCoinOneIn;

	public void SpawnCoins(int min, int max) {
		// Clamped so the range below is never empty; with 1, Random.Range(0, 1) is always 0 and
		// every coin is green.
		if (greenCoinOneIn < 1) {
			greenCoinOneIn = 1;
		}
		
		// Integer Random.Range excludes max, so SpawnCoins(0, 5) gives 0 to 4 coins, and equal min
		// and max give exactly min.
		int random = Random.Range(min, max);
		
		for(int i = 0; i < random; i ++) {
			bool found = false;
			int galleyPosition = 2;
			Vector3 findPosition = Vector3.zero;
			
			//Find free spot
			int timeOut = 100;
			while (found == false && timeOut > 0) {
				// Z keeps galleyPosition rows clear at each edge, and 0.5 centres the coin in its
				// cell. After 100 failed tries that coin is skipped.
				findPosition = new Vector3(Random.Range(0, mapInformation.sizeX) + 0.5f, 0f, Random.Range(galleyPosition, mapInformation.sizeZ - galleyPosition) + 0.5f);
				
				timeOut--;
				if (mapInformation.Info(findPosition) == null) found = true;
			}
			//Spot available
			if (found) {
				int newRandom = Random.Range(0, greenCoinOneIn);
				if (newRandom == 0) {
					GameObject clone = (GameObject) Instantiate(greenCoin, findPosition, coin.transform.rotation);
					mapInformation.AddCoin(findPosition, clone);
				} else {
					GameObject clone = (GameObject) Instantiate(coin, findPosition, coin.transform.rotation);
					mapInformation.AddCoin(findPosition, clone);
				}
			}
		}
	}
	
	void OnDestroy () {
		mapInformation.Clear(this.gameObject.transform.position);
	}
}
