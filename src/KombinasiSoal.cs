/*
 * Picks two numbers in 1..4, since the upper bound is excluded, and stores their sum, 2..8.
 */
using UnityEngine;

public class KombinasiSoal : MonoBehaviour
{
    public int bil1;
    public int bil2;
    public int hasilHitung;

    public void acakSoalLevel1()
    {
        bil1 = Random.Range(1, 5);
        bil2 = Random.Range(1, 5);
        hasilHitung = bil1 + bil2;
    }
}
