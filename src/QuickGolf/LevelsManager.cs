/*
 * Draws a coin count within a settable range, both ends included, since CoinMax + 1 offsets
 * Range's exclusive upper bound.
 */
using UnityEngine;

namespace QuickGolf
{
    public class LevelsManager : MonoBehaviour {
        public int CoinMin { get; set; }
        public int CoinMax { get; set; }
        public int Coins { get; private set; }

        public void CoinsSetUp() {
            Coins = Random.Range(CoinMin, CoinMax + 1);
        }
    }
}
