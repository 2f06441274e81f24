/*
 * Two records extending JsonSerializableBase. Each _SetUUID sets the id from level only while it
 * is still empty, so a stored id is kept.
 */
using UnityEngine;

public class BlackJackData : JsonSerializableBase
{
    public int level;
    public int star;
    public override void _SetUUID()
    {
        if(__uuid =="")
        {
            __uuid =level.ToString();
        }
    }
}

public class NahidaTrainData : JsonSerializableBase
{
    public int level;
    public float exp;
    public float unhappy;

    public bool isFirstPlay =true;
    public override void _SetUUID()
    {
        if(__uuid =="")
        {
            // The prefix keeps these ids apart from BlackJackData, which uses the bare level.
            __uuid ="_NahidaTrainData_"+level.ToString();
        }

    }
}
