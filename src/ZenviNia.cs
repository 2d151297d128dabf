/*
 * A ScriptableObject asset holding per-level time values and objective strings.
 */
using UnityEngine;

[CreateAssetMenu]
public class ZenviNia : ScriptableObject
{
    public static ZenviNia instance;
    public int[] levelTimes;
    public string[] levelObjectives;


    
}
