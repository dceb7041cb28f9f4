/*
 * Spawns obstacles at this object's position on the left half of the screen, moves them and any
 * pickups upward at a shared speed, and destroys them after they leave the top. Each Update adds
 * an obstacle when the newest one has risen a random gap above the spawner, moves everything, then
 * removes the oldest item in each list if it is off screen. Awake measures the prefab once so that
 * placement and removal can use its size. setSpeed must be called before anything moves.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeftObstacle : MonoBehaviour {
    public GameObject prefab;
    public GameObject collectorPrefab;
    /// <summary>
    /// This stays 0 until setSpeed is called. Until then nothing rises, so only the first obstacle
    /// is spawned.
    /// </summary>
    private float speed;
    private List<GameObject> obstacle;
    private float height;
    private float width;
    private float diffBetweenObstacle;
    private Boundries bound;
    private List<GameObject> collector;
    public float collectorPadding;

    // Use this for initialization
    void Awake()
    {
        obstacle = new List<GameObject>();
        collector = new List<GameObject>();
        bound = GameObject.Find("Support").GetComponent<Boundries>();

        setDimention();
    }

    // Update is called once per frame
    void Update()
    {
        checkAddCondition();
        moveUp();
        checkRemoveCondition();
    }

    void moveUp()
    {
        for (int i = 0; i < obstacle.Count; i++)
        {
            obstacle[i].transform.position += Vector3.up * speed * Time.deltaTime;
        }

        for (int i = 0; i < collector.Count; i++)
        {
            collector[i].transform.position += Vector3.up * speed * Time.deltaTime;
        }

    }

    void checkAddCondition()
    {
        if (obstacle.Count == 0)
        {
            addObstacle();
        }
        else if (obstacle[obstacle.Count - 1].transform.position.y > transform.position.y + diffBetweenObstacle)
        {
            addObstacle();
        }
    }

    void checkRemoveCondition()
    {
        if (obstacle.Count != 0)
        {
            // Only the oldest item in each list is checked. Everything starts at the same y and
            // moves at the same rate, so the oldest leaves first. At most one obstacle and one
            // pickup are removed per frame.
            if (obstacle[0].transform.position.y - (height / 2) > bound.upBound)
            {
                Destroy(obstacle[0]);
                obstacle.Remove(obstacle[0]);
            }
        }
        if (collector.Count != 0)
        {
            // Pickups use the obstacle's height as their margin.
            if (collector[0].transform.position.y - height > bound.upBound)
            {
                Destroy(collector[0]);
                collector.Remove(collector[0]);
            }
        }
    }

    void addObstacle()
    {
        // The integer Random.Range excludes its maximum, so this is 1 or 2, an even split.
        int num = Random.Range(1, 3);
        if (num == 1)
        {
            // Placed flush with the left screen edge.
            obstacle.Add(Instantiate(prefab, new Vector3(bound.leftBound + width / 2, transform.position.y, transform.position.z), Quaternion.identity));
        }
        else if (num == 2)
        {
            // Placed flush against the screen's center line and turned 180 degrees about Y to face
            // the other way.
            obstacle.Add(Instantiate(prefab, new Vector3(0 - (width / 2), transform.position.y, transform.position.z), Quaternion.identity));
            obstacle[obstacle.Count - 1].transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        obstacle[obstacle.Count - 1].transform.parent = transform;
        // This is the integer range again, so the gap is 3 or 4 units.
        diffBetweenObstacle = Random.Range(3, 5);
        // Half the time, once more than two obstacles exist, a pickup is placed between the last
        // two.
        if (Random.Range(1, 3) == 1 && obstacle.Count > 2)
        {
            addCollector();
        }
    }

    void setDimention()
    {
        // Spawns one obstacle only to read its renderer size, then discards it. The list is
        // cleared at once, even though Destroy takes effect later.
        addObstacle();
        height = obstacle[0].GetComponent<Renderer>().bounds.size.y;
        width = obstacle[0].GetComponent<Renderer>().bounds.size.x;
        Destroy(obstacle[0]);
        obstacle.Clear();
    }

    public void setSpeed(float speed)
    {
        this.speed = speed;
    }

    public void addCollector()
    {
        int num = Random.Range(1, 3);
        if (num == 1)
        {

            // The pickup is either padded in from the left edge or padded to the left of center.
            collector.Add(Instantiate(collectorPrefab, new Vector3(bound.leftBound + collectorPadding, getCollectorYpos(), transform.position.z), Quaternion.identity));
        }
        else if (num == 2) {
            collector.Add(Instantiate(collectorPrefab, new Vector3(0 - collectorPadding, getCollectorYpos(), transform.position.z), Quaternion.identity));
        }
        collector[collector.Count - 1].transform.parent = transform;
    }

    public float getCollectorYpos() {
        float height1 = obstacle[obstacle.Count - 2].transform.position.y;
        float height2 = obstacle[obstacle.Count - 1].transform.position.y;
        // This is the midpoint of the two newest obstacles: y 5 and y 1 give 5 - 2 = 3. It needs
        // at least two obstacles in the list.
        return height1 - (height1 - height2)/2;
    }
}
