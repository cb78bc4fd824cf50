/*
 * Holds a fixed set of grid layouts written as text, one string per layout, for other code to read
 * through the public static field. The MonoBehaviour's own Start and Update callbacks are empty,
 * so nothing here parses or loads the data. Each layout string is a "t204" header, then thirteen
 * rows of fourteen characters, each row preceded by '-'. The rows use only 's', '.' and 'x', and
 * each layout closes with "-z". A lone "z" element follows the last layout.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Derives from MonoBehaviour so it can be attached to a scene object. The table itself is a static
/// member, though, so code can read LevelTable3.TabDef0 without any instance existing and without
/// waiting for Start to run.
/// </summary>
public class LevelTable3 : MonoBehaviour
{

    /// <summary>
    /// Each element before the trailing "z" is one layout. The + operators join constant literals,
    /// so each element is a single string fixed at compile time. Its length is 4 for the header,
    /// plus 13 rows of 15 characters (a '-' and 14 cells), plus 2 for "-z", which gives 201.
    /// Splitting an element on '-' gives 15 pieces: "t204", the 13 rows from top to bottom, then
    /// "z". The cell at row r, column c is at index 5 + 15*r + c, so the top-left cell is index 5
    /// and the bottom-right cell is index 5 + 180 + 13 = 198. The array is static and not readonly,
    /// so there is one shared copy and any reassignment of it or its elements is visible
    /// everywhere.
    /// </summary>
    public static string[] TabDef0 = { 

    "t204" +
    "-ssssssssssssss" +
    "-s..ssssssss..s" +
    "-ss..........ss" +
    "-s............s" +
    "-ssss.xxxx.ssss" +
    "-ssss..xx..ssss" +
    "-ssss..xx..ssss" +
    "-ssss.xxxx.ssss" +
    "-ssss......ssss" +
    "-s............s" +
    "-ss..........ss" +
    "-s..ssssssss..s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s.xssssssssx.s" +
    "-s.s........s.s" +
    "-s.s.sssssx.s.s" +
    "-s.s.s....s.s.s" +
    "-s.s.s.xx.s.s.s" +
    "-s.s.s....s.s.s" +
    "-s.s.xssssx.s.s" +
    "-s.s........s.s" +
    "-s.xssssssssx.s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-ssssss..ssssss" +
    "-sssss....sssss" +
    "-ssss......ssss" +
    "-sss........sss" +
    "-ss..........ss" +
    "-sss........sss" +
    "-ssss......ssss" +
    "-sssss....sssss" +
    "-ssssss..ssssss" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-ss.s.ssss.s.ss" +
    "-s.s.s.ss.s.s.s" +
    "-s..s.s..s.s..s" +
    "-s...s.ss.s...s" +
    "-s....s..s....s" +
    "-s...s.ss.s...s" +
    "-s..s.s..s.s..s" +
    "-s.s.s.ss.s.s.s" +
    "-ss.s.ssss.s.ss" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-ss..........ss" +
    "-s...ssssss...s" +
    "-ssssss..ssssss" +
    "-ssss......ssss" +
    "-sss........sss" +
    "-ssss......ssss" +
    "-ssssss..ssssss" +
    "-s...ssssss...s" +
    "-ss..........ss" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s....ssss....s" +
    "-s.....ss.....s" +
    "-ssss..ss..ssss" +
    "-s....ssss....s" +
    "-s..s.ssss.s..s" +
    "-s..s.ssss.s..s" +
    "-s..s.ssss.s..s" +
    "-s....ssss....s" +
    "-ssss..ss..ssss" +
    "-s.....ss.....s" +
    "-s....ssss....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s...ssssss...s" +
    "-ss...ssss...ss" +
    "-s.s...ss...s.s" +
    "-s..s......s..s" +
    "-s...s....s...s" +
    "-s...s....s...s" +
    "-s..s......s..s" +
    "-s.s...ss...s.s" +
    "-ss...ssss...ss" +
    "-s...ssssss...s" +
    "-sssss....sssss" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s...ss..ss...s" +
    "-s..sss..sss..s" +
    "-s.sss....sss.s" +
    "-s.ss.s..s.ss.s" +
    "-ssss.s..s.ssss" +
    "-sss........sss" +
    "-ssss.s..s.ssss" +
    "-s.ss.s..s.ss.s" +
    "-s.sss....sss.s" +
    "-s..sss..sss..s" +
    "-s...ss..ss...s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s...ssssss...s" +
    "-s............s" +
    "-s...ssssss...s" +
    "-ss.s.ssss.s.ss" +
    "-ss.ss.ss.ss.ss" +
    "-ss.sss..sss.ss" +
    "-ss.sss..sss.ss" +
    "-ss.ss.ss.ss.ss" +
    "-s...ssssss...s" +
    "-s............s" +
    "-s...ssssss...s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-ss...ssss...ss" +
    "-s............s" +
    "-ss...ssss...ss" +
    "-ssssss..ssssss" +
    "-s.sss....sss.s" +
    "-s.ss......ss.s" +
    "-s.sss....sss.s" +
    "-ssssss..ssssss" +
    "-ss...ssss...ss" +
    "-s............s" +
    "-ss...ssss...ss" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s..ssssssss..s" +
    "-s...ssssss...s" +
    "-s....ssss....s" +
    "-ssss......ssss" +
    "-ss..........ss" +
    "-ss..........ss" +
    "-ss..........ss" +
    "-ssss......ssss" +
    "-s....ssss....s" +
    "-s...ssssss...s" +
    "-s..ssssssss..s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s...ssssss...s" +
    "-s..sss..sss..s" +
    "-s.sss....sss.s" +
    "-s.ssss..ssss.s" +
    "-s.s........s.s" +
    "-s.ssss..ssss.s" +
    "-s.sss....sss.s" +
    "-s..sss..sss..s" +
    "-s...ssssss...s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-ss..........ss" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ss..........ss" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "z"};

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

}
