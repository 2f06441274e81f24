using UnityEngine;

/// <summary>
/// Marks a skill tree button; BlackJackSkillButton looks it up on its own object.
/// </summary>
public class SkillTreeButton : MonoBehaviour
{
}
