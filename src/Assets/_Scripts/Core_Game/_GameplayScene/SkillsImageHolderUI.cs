/*
 * Holds three public skill strings and has no behavior of its own.
 */
using UnityEngine;

public class SkillsImageHolderUI : MonoBehaviour {
    public string SkillOne, SkillTwo, SkillThree;
}
