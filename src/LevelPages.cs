/*
 * Pages a fixed set of level slots. InitPages computes the page count with a rounded-up division.
 * Every frame, Update unlocks level 1 if it is locked, clamps currentPage into range, hides prev
 * on the first page and next on the last, and numbers and shows the slots for the current page.
 * OnNext and OnPrev only change currentPage, and the next Update clamps it.
 */
using UnityEngine;
using UnityEngine.UI;
using Vnml;

public class LevelPages : MonoBehaviour
{
    // page level
    public int pagePerSize =4;
    public int currentPage =1;

    public int totalSize =11;

    private int totalPage =1;

    // show levels   
    public LevelBase[] levels;
    public LevelDetail detail;

    public Button prev;
    public Button next;
    
    void Start()
    {
        InitPages();
    }

    void OnEnable()
    {
        InitPages();
    }

    public void InitPages()
    {
        // Rounds the division up. For example, 11 levels at 4 per page gives 2 pages plus 1 for
        // the remainder, so 3.
        totalPage = totalSize /pagePerSize;
        // With fewer levels than a page holds, including zero, there is one page.
        if(totalSize<pagePerSize)
        {
            totalPage =1;
            return;
        }
        if(totalSize%pagePerSize !=0)
        {
            totalPage+=1;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Level 1 is kept unlocked so that at least one level is always playable.
        if(VnmlPlayer.GetInst().GetUserExtData().GetLevelStar(1) <0)
        {
            VnmlPlayer.GetInst().GetUserExtData().UnlockLevel(1);
        }
        if(currentPage <=0)
        {
            currentPage =1;
        }
        if(currentPage >totalPage)
        {
            currentPage =totalPage;
        }
        if(currentPage ==1)
        {
            prev.gameObject.SetActive(false);
        }else
        {
            prev.gameObject.SetActive(true);
        }
        if(currentPage ==totalPage)
        {
            next.gameObject.SetActive(false);
        }else
        {
            next.gameObject.SetActive(true);
        }
        // For example, page 3 of 11 at 4 per page gives stIndex 8 and endIndex 11, which is
        // clipped to 10.
        int stIndex = (currentPage-1) *pagePerSize;
        int endIndex = (currentPage) *pagePerSize-1;
        if(endIndex >= totalSize)
        {
            endIndex=totalSize-1;
        }   
        // The levels array needs at least pagePerSize slots. Slots past the last level still get a
        // number but are hidden, as level 12 is on page 3 in the example.
        for(int i=0;i<pagePerSize;i++)
        {
            levels[i].SetLevel(1+i+stIndex);
            if((i+stIndex) > endIndex)
            {
                levels[i].gameObject.SetActive(false);
            }else
            {
                levels[i].gameObject.SetActive(true);
            }
        }
    }

    public void OnShowDetail(int level,int star)
    {
        // Level and star are set before activation so the popup's first Update uses them.
        detail.level =level;
        detail.star =star;
        detail.gameObject.SetActive(true);
        detail.OnShow();
    }
    public void OnNext()
    {
        currentPage+=1;
    }
    public void OnPrev()
    {
        currentPage-=1;
    }


   
}
