/*
 * SpawnMine creates a mine at this object's position and applies direction to it once as a force
 * through its Rigidbody2D, which the prefab must have.
 */
using UnityEngine;

public class MineSpawner : MonoBehaviour
{
    public GameObject minePrefab;
    public Vector3 direction;

    void SpawnMine()
    {
        GameObject go = Instantiate(minePrefab);
        go.transform.position = this.transform.position;
        Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
        rb.AddForce(direction);
    }
}
