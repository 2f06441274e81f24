using UnityEngine;

public class StarShow : MonoBehaviour
{
    public int star;
    public GameObject[] stars;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        for(int i=0;i<stars.Length;i++)
        {
            // Activates the first star objects. A star of 0 or less shows none.
            if(i<=star-1)
            {
                stars[i].SetActive(true);
            }else
            {
                stars[i].SetActive(false);
            }
        }
    }
}
