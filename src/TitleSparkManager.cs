/*
 * Runs the title-screen sparks. Start builds a table of 107 linked points laid out for a
 * 720-pixel-high reference screen, scales them to the real screen height and works out centering
 * offsets. Update then spawns a TitleSpark from a prefab every 3–7 seconds and tells a random one
 * to stop every 2–6 seconds. Every spawned spark is handed the same point list, aspect values,
 * offsets, speed and sprite frames, so how it moves between points is left to TitleSpark. The
 * manager tracks only sparks it has not yet stopped, and never stops the last one left in that
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TitleSparkManager : MonoBehaviour
{
	/// <summary>
	/// Sprite frames and the per-frame time are only handed to each spark through Init; the manager
	/// never reads them itself.
	/// </summary>
	public Sprite[] _sparkGraphics;
	public float _sparkGraphicTimeToChange;
	/// <summary>
	/// Passed to each spark as its speed; not used here otherwise.
	/// </summary>
	public float _sparkSpeed;
	/// <summary>
	/// Instantiated once per spawn; it must carry a TitleSpark component, or GetComponent in
	/// SpawnSpark yields null and the Init call throws.
	/// </summary>
	public GameObject _titleSparkPrefab;

	/// <summary>
	/// Fills _points with the fixed route graph, then scales every position by Screen.height / 720.
	/// It must run only once per manager: a second call would append a second copy of every entry
	/// and scale the first copies twice. Start calls it exactly once on each of its two paths.
	/// </summary>
	private void PopulatePoints()
	{
		// Positions are in pixels of the 1280x720 layout Start uses (x stays under 1280, y under
		// 720). Points are named by their id field, not by list position, and idsToTravelTo holds
		// those ids; for example, id 99 sits at index 97.
		_points.Add (new SparkPointInfo()
		{
			id = 1,
			pointPosition = new Vector2(424, 457),
			idsToTravelTo = new List<int> { 6, 7, 10, 2, 3, 33, 34, 35, 66, 29, 28, 24 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 2,
			pointPosition = new Vector2(488, 521),
			idsToTravelTo = new List<int> { 6, 7, 10, 1, 4, 33, 34, 35, 66, 31, 58, 57, 45 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 3,
			pointPosition = new Vector2(575, 457),
			idsToTravelTo = new List<int> { 1, 4, 5, 64 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 4,
			pointPosition = new Vector2(637, 520),
			idsToTravelTo = new List<int> { 3, 2, 5, 64, 40, 39, 58, 57, 45 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 5,
			pointPosition = new Vector2(417, 300),
			idsToTravelTo = new List<int> { 6, 3, 4, 64 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 6,
			pointPosition = new Vector2(269, 300),
			idsToTravelTo = new List<int> { 7, 10, 1, 2, 5, 66, 33, 34, 35 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 7,
			pointPosition = new Vector2(336, 368),
			idsToTravelTo = new List<int> { 6, 10, 1, 2, 8, 66, 33, 34, 35 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 8,
			pointPosition = new Vector2(243, 462),
			idsToTravelTo = new List<int> { 7, 9, 11, 66, 68, 13, 14, 18, 19 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 9,
			pointPosition = new Vector2(243, 579),
			idsToTravelTo = new List<int> { 8, 10, 11, 66, 68 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 10,
			pointPosition = new Vector2(395, 428),
			idsToTravelTo = new List<int> { 6, 7, 1, 2, 9, 66, 33, 34, 35 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 11,
			pointPosition = new Vector2(242, 412),
			idsToTravelTo = new List<int> { 8, 9, 12, 15, 16, 17, 20, 69, 66, 68 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 12,
			pointPosition = new Vector2(200, 411),
			idsToTravelTo = new List<int> { 11, 13, 15 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 13,
			pointPosition = new Vector2(200, 461),
			idsToTravelTo = new List<int> { 8, 14, 18, 19, 12 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 14,
			pointPosition = new Vector2(153, 461),
			idsToTravelTo = new List<int> { 13, 8, 18, 19, 15, 16 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 15,
			pointPosition = new Vector2(152, 411),
			idsToTravelTo = new List<int> { 12, 11, 14, 16 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 16,
			pointPosition = new Vector2(153, 323),
			idsToTravelTo = new List<int> { 11, 15, 17, 20, 69 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 17,
			pointPosition = new Vector2(111, 282),
			idsToTravelTo = new List<int> { 16, 11, 18, 20, 69 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 18,
			pointPosition = new Vector2(112, 459),
			idsToTravelTo = new List<int> { 14, 13, 8, 19, 17 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 19,
			pointPosition = new Vector2(93, 460),
			idsToTravelTo = new List<int> { 18, 14, 13, 8, 20 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 20,
			pointPosition = new Vector2(93, 264),
			idsToTravelTo = new List<int> { 17, 16, 11, 19, 69 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 21,
			pointPosition = new Vector2(146, 538),
			idsToTravelTo = new List<int> { 24, 22, 108 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 22,
			pointPosition = new Vector2(78, 538),
			idsToTravelTo = new List<int> { 21, 23 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 23,
			pointPosition = new Vector2(78, 636),
			idsToTravelTo = new List<int> { 24, 22 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 24,
			pointPosition = new Vector2(242, 636),
			idsToTravelTo = new List<int> { 25, 23, 28, 29, 1 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 25,
			pointPosition = new Vector2(244, 685),
			idsToTravelTo = new List<int> { 26, 32, 24 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 26,
			pointPosition = new Vector2(420, 684),
			idsToTravelTo = new List<int> { 32, 25, 27, 30 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 27,
			pointPosition = new Vector2(419, 640),
			idsToTravelTo = new List<int> { 26, 28, 30 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 28,
			pointPosition = new Vector2(329, 550),
			idsToTravelTo = new List<int> { 27, 24, 29, 1 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 29,
			pointPosition = new Vector2(353, 527),
			idsToTravelTo = new List<int> { 30, 31, 32, 28, 24, 1 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 30,
			pointPosition = new Vector2(419, 597),
			idsToTravelTo = new List<int> { 31, 32, 27, 26, 29 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 31,
			pointPosition = new Vector2(487, 662),
			idsToTravelTo = new List<int> { 32, 30, 29, 2 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 32,
			pointPosition = new Vector2(511, 685),
			idsToTravelTo = new List<int> { 26, 25, 31, 30, 29, 33 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 33,
			pointPosition = new Vector2(513, 546),
			idsToTravelTo = new List<int> { 34, 35, 32, 2, 1, 10, 7, 6, 66 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 34,
			pointPosition = new Vector2(552, 586),
			idsToTravelTo = new List<int> { 40, 35, 41, 33, 2, 1, 10, 7, 6, 66 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 35,
			pointPosition = new Vector2(616, 649),
			idsToTravelTo = new List<int> { 36, 34, 33, 2, 1, 10, 7, 6, 66, 39, 38, 45, 54, 93, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 36,
			pointPosition = new Vector2(582, 683),
			idsToTravelTo = new List<int> { 37, 41, 35, 39, 38, 45, 54, 93, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 37,
			pointPosition = new Vector2(694, 683),
			idsToTravelTo = new List<int> { 42, 36, 38 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 38,
			pointPosition = new Vector2(694, 571),
			idsToTravelTo = new List<int> { 37, 39, 35, 36, 41, 45, 54, 93, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 39,
			pointPosition = new Vector2(637, 628),
			idsToTravelTo = new List<int> { 35, 36, 41, 40, 4, 38, 45, 54, 93, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 40,
			pointPosition = new Vector2(637, 586),
			idsToTravelTo = new List<int> { 39, 34, 4 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 41,
			pointPosition = new Vector2(553, 710),
			idsToTravelTo = new List<int> { 34, 36, 35, 39, 38, 45, 54, 93, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 42,
			pointPosition = new Vector2(746, 683),
			idsToTravelTo = new List<int> { 37, 36, 43, 44, 45 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 43,
			pointPosition = new Vector2(746, 640),
			idsToTravelTo = new List<int> { 47, 48, 50, 42, 44, 45 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 44,
			pointPosition = new Vector2(746, 558),
			idsToTravelTo = new List<int> { 46, 49, 43, 42, 45 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 45,
			pointPosition = new Vector2(746, 520),
			idsToTravelTo = new List<int> { 44, 43, 42, 38, 39, 35, 36, 57, 58, 4, 2, 54, 93, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 46,
			pointPosition = new Vector2(855, 558),
			idsToTravelTo = new List<int> { 49, 44, 53 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 47,
			pointPosition = new Vector2(786, 639),
			idsToTravelTo = new List<int> { 48, 50, 43 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 48,
			pointPosition = new Vector2(962, 640),
			idsToTravelTo = new List<int> { 50, 47, 43, 49 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 49,
			pointPosition = new Vector2(962, 558),
			idsToTravelTo = new List<int> { 51, 48, 46, 52, 53, 54 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 50,
			pointPosition = new Vector2(996, 640),
			idsToTravelTo = new List<int> { 48, 47, 43, 51 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 51,
			pointPosition = new Vector2(996, 589),
			idsToTravelTo = new List<int> { 97, 50, 49, 52, 53, 54 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 52,
			pointPosition = new Vector2(923, 523),
			idsToTravelTo = new List<int> { 96, 49, 51, 53, 54 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 53,
			pointPosition = new Vector2(855, 463),
			idsToTravelTo = new List<int> { 52, 46, 54 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 54,
			pointPosition = new Vector2(826, 437),
			idsToTravelTo = new List<int> { 53, 52, 51, 45, 38, 39, 35, 36, 55, 56, 93, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 55,
			pointPosition = new Vector2(780, 438),
			idsToTravelTo = new List<int> { 54, 56, 107, 89 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 56,
			pointPosition = new Vector2(700, 438),
			idsToTravelTo = new List<int> { 55, 54, 57, 61, 90 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 57,
			pointPosition = new Vector2(699, 520),
			idsToTravelTo = new List<int> { 45, 58, 4, 2, 56, 61, 90 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 58,
			pointPosition = new Vector2(690, 520),
			idsToTravelTo = new List<int> { 57, 45, 4, 2, 59, 62, 63 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 59,
			pointPosition = new Vector2(649, 479),
			idsToTravelTo = new List<int> { 58, 62, 63, 60 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 60,
			pointPosition = new Vector2(649, 339),
			idsToTravelTo = new List<int> { 61, 59, 62 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 61,
			pointPosition = new Vector2(700, 340),
			idsToTravelTo = new List<int> { 56, 60, 62, 90 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 62,
			pointPosition = new Vector2(512, 339),
			idsToTravelTo = new List<int> { 60, 61, 59, 58, 63 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 63,
			pointPosition = new Vector2(444, 272),
			idsToTravelTo = new List<int> { 85, 86, 90, 89, 87, 62, 59, 58, 64, 65, 66 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 64,
			pointPosition = new Vector2(389, 272),
			idsToTravelTo = new List<int> { 63, 85, 86, 90, 89, 87, 5, 3, 4, 65, 66 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 65,
			pointPosition = new Vector2(320, 272),
			idsToTravelTo = new List<int> { 64, 63, 85, 86, 90, 89, 87, 66, 67 }
		});
		// Id 66 has the widest fan-out in the table, with 20 linked ids.
		_points.Add (new SparkPointInfo()
		{
			id = 66,
			pointPosition = new Vector2(242, 272),
			idsToTravelTo = new List<int> { 65, 64, 63, 85, 86, 90, 89, 87, 6, 7, 10, 1, 2, 33, 34, 35, 11, 8, 9, 68 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 67,
			pointPosition = new Vector2(320, 242),
			idsToTravelTo = new List<int> { 65, 68, 69 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 68,
			pointPosition = new Vector2(241, 242),
			idsToTravelTo = new List<int> { 67, 66, 11, 8, 9, 69 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 69,
			pointPosition = new Vector2(73, 242),
			idsToTravelTo = new List<int> { 68, 67, 20, 17, 16, 11, 70, 71 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 70,
			pointPosition = new Vector2(106, 204),
			idsToTravelTo = new List<int> { 73, 74, 84, 83, 88, 69, 71 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 71,
			pointPosition = new Vector2(114, 195),
			idsToTravelTo = new List<int> { 72, 70, 69, 77 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 72,
			pointPosition = new Vector2(369, 195),
			idsToTravelTo = new List<int> { 73, 71, 76 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 73,
			pointPosition = new Vector2(375, 204),
			idsToTravelTo = new List<int> { 74, 84, 83, 88, 70, 72, 76 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 74,
			pointPosition = new Vector2(414, 204),
			idsToTravelTo = new List<int> { 84, 83, 88, 73, 70, 75 }
		});
		// The lists are one-way data and are not mirrored: 74 lists 75, yet 75's list has no 74,
		// and every id 75 links to is 78 or higher.
		_points.Add (new SparkPointInfo()
		{
			id = 75,
			pointPosition = new Vector2(401, 183),
			idsToTravelTo = new List<int> { 78, 82, 81, 103, 105, 106 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 76,
			pointPosition = new Vector2(313, 109),
			idsToTravelTo = new List<int> { 72, 73, 77 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 77,
			pointPosition = new Vector2(113, 109),
			idsToTravelTo = new List<int> { 76, 71 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 78,
			pointPosition = new Vector2(429, 183),
			idsToTravelTo = new List<int> { 82, 81, 103, 105, 106, 75 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 79,
			pointPosition = new Vector2(429, 113),
			idsToTravelTo = new List<int> { 80, 104, 78 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 80,
			pointPosition = new Vector2(741, 112),
			idsToTravelTo = new List<int> { 104, 81, 79 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 81,
			pointPosition = new Vector2(741, 183),
			idsToTravelTo = new List<int> { 103, 105, 106, 82, 78, 75, 80 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 82,
			pointPosition = new Vector2(672, 184),
			idsToTravelTo = new List<int> { 81, 103, 105, 106, 78, 75, 83 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 83,
			pointPosition = new Vector2(672, 204),
			idsToTravelTo = new List<int> { 88, 84, 74, 73, 70, 82 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 84,
			pointPosition = new Vector2(565, 204),
			idsToTravelTo = new List<int> { 83, 88, 86, 85, 74, 73, 70 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 85,
			pointPosition = new Vector2(479, 272),
			idsToTravelTo = new List<int> { 86, 90, 89, 87, 63, 64, 65, 66 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 86,
			pointPosition = new Vector2(565, 273),
			idsToTravelTo = new List<int> { 90, 89, 87, 85, 63, 64, 65, 66, 84 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 87,
			pointPosition = new Vector2(859, 272),
			idsToTravelTo = new List<int> { 91, 92, 94, 89, 90, 86, 85, 63, 64, 65, 66, 88 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 88,
			pointPosition = new Vector2(811, 204),
			idsToTravelTo = new List<int> { 87, 91, 92, 94, 83, 84, 74, 73, 70 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 89,
			pointPosition = new Vector2(780, 272),
			idsToTravelTo = new List<int> { 87, 107, 55, 90, 86, 85, 63, 64, 65, 66 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 90,
			pointPosition = new Vector2(700, 273),
			idsToTravelTo = new List<int> { 89, 87, 61, 56, 57, 86, 85, 63, 64, 65, 66 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 91,
			pointPosition = new Vector2(907, 337),
			idsToTravelTo = new List<int> { 92, 94, 107, 87, 88 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 92,
			pointPosition = new Vector2(916, 350),
			idsToTravelTo = new List<int> { 94, 93, 54, 45, 38, 39, 35, 36, 91, 87, 88 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 93,
			pointPosition = new Vector2(855, 408),
			idsToTravelTo = new List<int> { 94, 54, 45, 38, 39, 35, 36, 92 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 94,
			pointPosition = new Vector2(959, 409),
			idsToTravelTo = new List<int> { 93, 92, 91, 87, 88 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 95,
			pointPosition = new Vector2(1001, 458),
			idsToTravelTo = new List<int> { 96, 94, 99 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 96,
			pointPosition = new Vector2(1001, 523),
			idsToTravelTo = new List<int> { 52, 95, 97 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 97,
			pointPosition = new Vector2(1071, 590),
			idsToTravelTo = new List<int> { 51, 96 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 99,
			pointPosition = new Vector2(1127, 331),
			idsToTravelTo = new List<int> { 95, 100 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 100,
			pointPosition = new Vector2(1127, 241),
			idsToTravelTo = new List<int> { 99, 101, 94 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 101,
			pointPosition = new Vector2(1093, 275),
			idsToTravelTo = new List<int> { 94, 102, 106, 100 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 102,
			pointPosition = new Vector2(942, 275),
			idsToTravelTo = new List<int> { 101, 103 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 103,
			pointPosition = new Vector2(877, 183),
			idsToTravelTo = new List<int> { 105, 106, 102, 81, 82, 78, 75 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 104,
			pointPosition = new Vector2(910, 112),
			idsToTravelTo = new List<int> { 105, 80, 79 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 105,
			pointPosition = new Vector2(910, 184),
			idsToTravelTo = new List<int> { 106, 103, 81, 82, 78, 75, 104 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 106,
			pointPosition = new Vector2(1093, 184),
			idsToTravelTo = new List<int> { 101, 105, 103, 81, 82, 78, 75 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 107,
			pointPosition = new Vector2(780, 337),
			idsToTravelTo = new List<int> { 91, 55, 89 }
		});
		_points.Add (new SparkPointInfo()
		{
			id = 108,
			pointPosition = new Vector2(66, 455),
			idsToTravelTo = new List<int> { 19, 18, 14, 13, 8, 21, 24 }
		});

		// Only the height ratio is used, for both axes, so the layout keeps its shape. At
		// 1920x1080 the scale is 1.5, and point 1 moves from (424, 457) to (636, 685.5).
		float scale = Screen.height / 720f;
		foreach (SparkPointInfo point in _points)
		{
			// pointPosition is a struct field reached through a class reference, so these writes
			// change the stored entry in place.
			point.pointPosition.x *= scale;
			point.pointPosition.y *= scale;
		}
	}

	/// <summary>
	/// Compares the reference aspect (1280/720, about 1.778) with the screen's. For screens not
	/// wider than that, it fits the 16:9 area to the screen and computes offsets that center it.
	/// The points are built last; PopulatePoints does not read the offsets.
	/// </summary>
	private void Start()
	{
		// The layout the point table is drawn for; both values are doubled below for large
		// screens.
		float srcWidth = 1280;
		float srcHeight = 720;
		_srcAspect = srcWidth / srcHeight;
		// The casts keep this a float division; int/int would drop the fraction, so 1024/768 would
		// give 1.
		_screenAspect = (float)Screen.width / (float)Screen.height;

		// Only screens wider than 16:9, such as 2560x1080 (about 2.37), return here, with the
		// points built and the offsets left at 0. An exact 16:9 screen carries on.
		if (_screenAspect - _srcAspect > 0.001f)
		{
			//It's fine, don't do any scaling
			PopulatePoints ();
			return;
		}

		// Doubles the reference size while the screen is strictly larger on both axes. For
		// 1920x1080 this gives 2560x1440, and 3840x2160 gives 5120x2880. For 1280x1024 it stays
		// 1280x720, because the width is not strictly greater.
		while (Screen.width > srcWidth && Screen.height > srcHeight)
		{
			srcWidth *= 2;
			srcHeight *= 2;
		}

		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		//The resolution is larger than the aspect so it's got
		//to fill the sides
		float width = srcWidth;
		float height = srcHeight;
		// Width-bound case: shrink to the screen width and take the height from the 16:9 ratio.
		// For 1920x1080, 2560 exceeds 1920, so width becomes 1920 and height 1080; for 1024x768,
		// width becomes 1024 and height 576.
		if (srcWidth - screenWidth > 0.001f)
		{
			width = screenWidth;
			height = width / _srcAspect;
		}
		// Height-bound case, checked after the width step: if the fitted height still exceeds the
		// screen, fit to the height instead. For 1920x1080, 1024x768 and 1280x1024 this branch
		// does not fire.
		if (height - screenHeight > 0.001f)
		{
			height = screenHeight;
			width = height * _srcAspect;
		}

		// Half the leftover space on each axis: 1024x768 gives (0, 96), 1280x1024 gives (0, 152),
		// and 1920x1080 gives (0, 0).
		_widthOffset = (Screen.width - width) / 2;
		_heightOffset = (Screen.height - height) / 2;

		PopulatePoints ();
	}

	/// <summary>
	/// Sparks spawned and not yet told to stop; only StopSpark removes entries, at the moment it
	/// stops one.
	/// </summary>
	private List<TitleSpark> _sparks = new List<TitleSpark> ();
	/// <summary>
	/// Filled once by PopulatePoints and shared by reference with every spark through Init.
	/// </summary>
	private List<SparkPointInfo> _points = new List<SparkPointInfo> ();

	/// <summary>
	/// Set in Start; the wide-screen return leaves both offsets at their default of 0.
	/// </summary>
	private float _srcAspect;
	private float _screenAspect;
	private float _widthOffset;
	private float _heightOffset;

	/// <summary>
	/// Creates one spark under this object and gives it the shared points and layout values. Does
	/// nothing while _points is empty, which is the case before Start has run.
	/// </summary>
	private void SpawnSpark()
	{
		if (_points.Count == 0)
		{
			return;
		}

		GameObject sparkGo = (GameObject)Instantiate (_titleSparkPrefab);
		sparkGo.transform.SetParent (transform);

		TitleSpark spark = sparkGo.GetComponent<TitleSpark> ();
		// Every spark gets the same _points list instance, so all of them read one shared table.
		spark.Init (_points, _srcAspect, _screenAspect, _widthOffset, _heightOffset, _sparkSpeed, 
			_sparkGraphics, _sparkGraphicTimeToChange);

		_sparks.Add (spark);
	}

	/// <summary>
	/// Starts at 0, so the first Update spawns a spark at once.
	/// </summary>
	private float timeToNextSpawn;

	/// <summary>
	/// The first stop comes about 5 seconds in; later gaps are 2–6 seconds.
	/// </summary>
	float timeToNextStop = 5;

	/// <summary>
	/// Picks a random tracked spark, tells it to stop with a random 3–7 second argument, and drops
	/// it from _sparks; what happens to its GameObject is left to the spark.
	/// </summary>
	private void StopSpark()
	{
		// Keeps at least one spark tracked: with 0 or 1 entries nothing is stopped, yet Update
		// still resets the timer, so the next try waits a full new interval.
		if(_sparks.Count <= 1)
		{
			return;
		}

		// The int overload's upper bound is exclusive, so any index from 0 to Count-1 can be
		// chosen.
		int pickedIndex = UnityEngine.Random.Range (0, _sparks.Count);

		_sparks[pickedIndex].Stop(UnityEngine.Random.Range(3.0f, 7.0f));
		// Removing right after Stop means each spark is stopped at most once by the manager; with
		// three sparks tracked, one stop leaves two.
		_sparks.RemoveAt (pickedIndex);
	}

	/// <summary>
	/// Two independent countdowns, each checked once per frame, so at most one spawn and one stop
	/// happen per frame, even after a long frame.
	/// </summary>
	private void Update()
	{
		timeToNextSpawn -= Time.deltaTime;
		timeToNextStop -= Time.deltaTime;
		if(timeToNextSpawn < 0.0f)
		{
			SpawnSpark ();
			// Reset to a fresh interval rather than added to the overshoot, so any time past zero
			// in this frame is dropped.
			timeToNextSpawn = UnityEngine.Random.Range (3.0f, 7.0f);
		}
		if(timeToNextStop < 0.0f)
		{
			StopSpark ();
			// Same reset rule for stops, with its own 2–6 second range.
			timeToNextStop = UnityEngine.Random.Range (2.0f, 6.0f);
		}
	}
}

/// <summary>
/// One node of the route graph: an id, a position scaled once in PopulatePoints, and the ids it
/// links to.
/// </summary>
public class SparkPointInfo
{
	public int id;
	public Vector2 pointPosition;
	/// <summary>
	/// Initialised so that a point built without a list still has an empty one rather than null.
	/// </summary>
	public List<int> idsToTravelTo = new List<int>();
}
