/*
 * Stores a second table of text grid layouts in the same format as LevelTable3.TabDef0, exposed
 * through a public static field of the same name. Callers have to qualify it with the class name
 * to get this table rather than the other one. Each layout is a "t204" header, then thirteen rows
 * of fourteen cells from 's', '.' and 'x', each row preceded by '-', and then "-z". A lone "z"
 * closes the array. The Start and Update callbacks are empty, so this component only carries data
 * and does not build anything from it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour that adds no per-instance state, so every copy of the component in a scene
/// refers to the same static layout array. Reading the table does not depend on the component being
/// enabled, on Start having run, or on any scene being loaded. Access is through the type name, as
/// in LevelTable4.TabDef0[i].
/// </summary>
public class LevelTable4 : MonoBehaviour
{

    /// <summary>
    /// Each entry before the final "z" is one 201-character layout: a 4-character header, 13 rows
    /// of 15 characters each (the '-' separator and 14 cells), and a closing "-z". For example, in
    /// the first entry the row "-ssssssxxssssss" is the seventh, at r = 6. Its 'x' cells are at c =
    /// 6 and c = 7, which are string indices 5 + 90 + 6 = 101 and 102. A split on '-' yields the
    /// header, 13 row strings and "z", in that order. Code that walks the array can stop at an
    /// element that is only "z" instead of relying on Length, because that element holds no rows.
    /// Because the field is static and mutable, a change made to it from anywhere is visible to all
    /// readers.
    /// </summary>
    public static string[] TabDef0 = { 

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s....ssss....s" +
    "-s....sxxs....s" +
    "-ssssssxxssssss" +
    "-s....sxxs....s" +
    "-s....ssss....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s............s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s............s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-ss..........ss" +
    "-s............s" +
    "-s............s" +
    "-s....ssss....s" +
    "-s.....xx.....s" +
    "-s.....xx.....s" +
    "-s.....xx.....s" +
    "-s....ssss....s" +
    "-s............s" +
    "-s............s" +
    "-ss..........ss" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-ss..........ss" +
    "-sss........sss" +
    "-ssss......ssss" +
    "-sssss....sssss" +
    "-ssssss..ssssss" +
    "-sssss....sssss" +
    "-ssss......ssss" +
    "-sss........sss" +
    "-ss..........ss" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s....sxxs....s" +
    "-s....sxxs....s" +
    "-s....sxxs....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s...x.ss.x...s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s...x.ss.x...s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s....s..s....s" +
    "-s...s....s...s" +
    "-s..s......s..s" +
    "-s.s........s.s" +
    "-ss..........ss" +
    "-s.s........s.s" +
    "-s..s......s..s" +
    "-s...s....s...s" +
    "-s....s..s....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-sx..........xs" +
    "-sxssssssssssxs" +
    "-sxssssssssssxs" +
    "-sxssssssssssxs" +
    "-sx..........xs" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s....sxxs....s" +
    "-s....xxxx....s" +
    "-s....ssss....s" +
    "-s....xxxx....s" +
    "-s....sxxs....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssxxssssss" +
    "-sss..ssss..sss" +
    "-sxssssssssssxs" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s...x.ss.x...s" +
    "-s.....ss.....s" +
    "-ssssss..ssssss" +
    "-ssss......ssss" +
    "-ssssss..ssssss" +
    "-s.....ss.....s" +
    "-s...x.ss.x...s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s...x.ss.x...s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-s.....xx.....s" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s...x.ss.x...s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s...x.ss.x...s" +
    "-s.....ss.....s" +
    "-s..s..xx..s..s" +
    "-s..s..xx..s..s" +
    "-s..s..xx..s..s" +
    "-s.....ss.....s" +
    "-s...x.ss.x...s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....xx.....s" +
    "-s.....xx.....s" +
    "-s..s..ss..s..s" +
    "-s..s..ss..s..s" +
    "-s..s..ss..s..s" +
    "-s.....xx.....s" +
    "-s.....xx.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-ss..........ss" +
    "-s............s" +
    "-s............s" +
    "-s....ssss....s" +
    "-s...ssssss...s" +
    "-s...ssssss...s" +
    "-s...ssssss...s" +
    "-s....ssss....s" +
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
    "-s...ssssss...s" +
    "-s..ssxxxxss..s" +
    "-s..sxxxxxxs..s" +
    "-s..ssxxxxss..s" +
    "-s...ssssss...s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-ss..........ss" +
    "-s............s" +
    "-s............s" +
    "-s...sxssxs...s" +
    "-s...xxssxx...s" +
    "-s...ssssss...s" +
    "-s...xxssxx...s" +
    "-s...sxssxs...s" +
    "-s............s" +
    "-s............s" +
    "-ss..........ss" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sx..........xs" +
    "-s............s" +
    "-s............s" +
    "-s...sxssxs...s" +
    "-s...xxssxx...s" +
    "-s...ssssss...s" +
    "-s...xxssxx...s" +
    "-s...sxssxs...s" +
    "-s............s" +
    "-s............s" +
    "-sx..........xs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxx........xxs" +
    "-sxs........sxs" +
    "-s............s" +
    "-s....ssss....s" +
    "-s...ss..ss...s" +
    "-s...ss..ss...s" +
    "-s...ss..ss...s" +
    "-s....ssss....s" +
    "-s............s" +
    "-sxs........sxs" +
    "-sxx........xxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxx........xxs" +
    "-sxx........xxs" +
    "-s............s" +
    "-s...ssssss...s" +
    "-s...xxssxx...s" +
    "-s...xxssxx...s" +
    "-s...xxssxx...s" +
    "-s...ssssss...s" +
    "-s............s" +
    "-sxx........xxs" +
    "-sxx........xxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxx........xxs" +
    "-sxs........sxs" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-sxs........sxs" +
    "-sxx........xxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxx......xxxs" +
    "-sxx........xxs" +
    "-sx...ssss...xs" +
    "-s...ssssss...s" +
    "-s.sss....sss.s" +
    "-s.sss....sss.s" +
    "-s.sss....sss.s" +
    "-s...ssssss...s" +
    "-sx...ssss...xs" +
    "-sxx........xxs" +
    "-sxxx......xxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxx......xxxs" +
    "-sx..........xs" +
    "-sx..........xs" +
    "-s...ssssss...s" +
    "-s..ssxssxss..s" +
    "-s..ssxssxss..s" +
    "-s..ssxssxss..s" +
    "-s...ssssss...s" +
    "-sx..........xs" +
    "-sx..........xs" +
    "-sxxx......xxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxx......xxxs" +
    "-sxx........xxs" +
    "-sx...ssss...xs" +
    "-s...ss..ss...s" +
    "-s..s..xx..s..s" +
    "-s..s..xx..s..s" +
    "-s..s..xx..s..s" +
    "-s...ss..ss...s" +
    "-sx...ssss...xs" +
    "-sxx........xxs" +
    "-sxxx......xxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxss......ssxs" +
    "-sxs........sxs" +
    "-ss....ss....ss" +
    "-s....s..s....s" +
    "-s..sxssssxs..s" +
    "-s..sxssssxs..s" +
    "-s..sxssssxs..s" +
    "-s....s..s....s" +
    "-ss....ss....ss" +
    "-sxs........sxs" +
    "-sxss......ssxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxx......xxxs" +
    "-s............s" +
    "-s.....ss.....s" +
    "-s....s..s....s" +
    "-s...sxssxs...s" +
    "-s...sxssxs...s" +
    "-s...sxssxs...s" +
    "-s....s..s....s" +
    "-s.....ss.....s" +
    "-s............s" +
    "-sxxx......xxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxxssssssxxxs" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-sxxxssssssxxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxxx........s" +
    "-sxxx.........s" +
    "-sxx..........s" +
    "-sx...........s" +
    "-s...ssssss...s" +
    "-s...ss..ss...s" +
    "-s...ssssss...s" +
    "-s...........xs" +
    "-s..........xxs" +
    "-s.........xxxs" +
    "-s........xxxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxxx........s" +
    "-sxxx.........s" +
    "-sxx..........s" +
    "-sx...ssss....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s....ssss...xs" +
    "-s..........xxs" +
    "-s.........xxxs" +
    "-s........xxxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxxx........s" +
    "-sxxx.........s" +
    "-sxx..........s" +
    "-sx...........s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s...........xs" +
    "-s..........xxs" +
    "-s.........xxxs" +
    "-s........xxxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s........xxxxs" +
    "-s.........xxxs" +
    "-s..........xxs" +
    "-s...........xs" +
    "-s...ssssss...s" +
    "-s...ss..ss...s" +
    "-s...ssssss...s" +
    "-sx...........s" +
    "-sxx..........s" +
    "-sxxx.........s" +
    "-sxxxx........s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s........xxxxs" +
    "-s.........xxxs" +
    "-s..........xxs" +
    "-s....ssss...xs" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-sx...ssss....s" +
    "-sxx..........s" +
    "-sxxx.........s" +
    "-sxxxx........s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s........xxxxs" +
    "-s.........xxxs" +
    "-s..........xxs" +
    "-s...........xs" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-sx...........s" +
    "-sxx..........s" +
    "-sxxx.........s" +
    "-sxxxx........s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxxx....xxxxs" +
    "-sxxx..ss..xxxs" +
    "-sss...ss...sss" +
    "-ss....ss....ss" +
    "-s.....ss.....s" +
    "-s............s" +
    "-s.....ss.....s" +
    "-ss....ss....ss" +
    "-sss...ss...sss" +
    "-sxxx..ss..xxxs" +
    "-sxxxx....xxxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxxxx....xxxxs" +
    "-sxxx......xxxs" +
    "-sss........sss" +
    "-ss..........ss" +
    "-s..sss..sss..s" +
    "-s..sss..sss..s" +
    "-s..sss..sss..s" +
    "-ss..........ss" +
    "-sss........sss" +
    "-sxxx......xxxs" +
    "-sxxxx....xxxxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxsss....sssxs" +
    "-sxss......ssxs" +
    "-sxs........sxs" +
    "-sx..........xs" +
    "-s.....ss.....s" +
    "-s....ssss....s" +
    "-s.....ss.....s" +
    "-sx..........xs" +
    "-sxs........sxs" +
    "-sxss......ssxs" +
    "-sxsss....sssxs" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s.....xx.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ss.....s" +
    "-s.....ssssssxs" +
    "-s.....ssssssxs" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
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
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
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
    "-s...xxxxxx...s" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-ss.s.s.s.s.s.s" +
    "-s.s.s.s.s.s.ss" +
    "-s...xxxxxx...s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s.s.s.ss.s.s.s" +
    "-s............s" +
    "-s.s.s.ss.s.s.s" +
    "-s............s" +
    "-s.s.s.ss.s.s.s" +
    "-s............s" +
    "-s.s.s.ss.s.s.s" +
    "-s............s" +
    "-s.s.s.ss.s.s.s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s............s" +
    "-s..ssssssss..s" +
    "-s..s......s..s" +
    "-s..s......s..s" +
    "-s..s..ss..s..s" +
    "-s..s......s..s" +
    "-s..s......s..s" +
    "-s..ssssssss..s" +
    "-s............s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-s............s" +
    "-s..ssssssss..s" +
    "-s.s........s.s" +
    "-s.s..ssss..s.s" +
    "-s.s.ssxxss.s.s" +
    "-s.s.sxxxxs.s.s" +
    "-s.s.ssxxss.s.s" +
    "-s.s..ssss..s.s" +
    "-s.s........s.s" +
    "-s..ssssssss..s" +
    "-s............s" +
    "-ssssssssssssss" +
    "-z",

    "t204" +
    "-ssssssssssssss" +
    "-sxx........xxs" +
    "-sx.ssssssss.xs" +
    "-s.s........s.s" +
    "-s.s........s.s" +
    "-s.s.sxxxxs.s.s" +
    "-s.s.sxxxxs.s.s" +
    "-s.s.sxxxxs.s.s" +
    "-s.s........s.s" +
    "-s.s........s.s" +
    "-sx.ssssssss.xs" +
    "-sxx........xxs" +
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
