/*
 * Static helpers for 2D angle math in degrees on the z axis, and for picking area-of-effect
 * targets by battle position.
 */
using UnityEngine;
using System.Collections.Generic;
public static class Utils {
	/// <summary>
	/// Rotates (distanceX, distanceY) counterclockwise by characterRotation degrees; for example,
	/// (1, 0) at 90 gives (0, 1).
	/// </summary>
	public static Vector2 GetRotationOffsetFromCharacter (float characterRotation, float distanceX, float distanceY) {
		float c = characterRotation;
		float s = Mathf.Sin (c * Mathf.Deg2Rad);
		float t = Mathf.Cos (c * Mathf.Deg2Rad);

		float newPosX = distanceX * t - distanceY * s;
		float newPosY = distanceX * s + distanceY * t;

		return new Vector2 (newPosX, newPosY);
	}

	public static void LookAt (Transform objectLooking, Vector3 destination) {
		Vector3 v3 = destination - objectLooking.position;
		v3.Normalize();
		float angle = Mathf.Atan2 (v3.y, v3.x) * Mathf.Rad2Deg;
		// Subtracting 90 aims the local up axis at the destination, so a target straight above
		// gives rotation 0.
		objectLooking.rotation = Quaternion.Euler (0, 0, angle - 90);
	}

	public static Vector2 AddAngleToVector(Vector2 v, float angleDeg) {
		// Measures the angle of v from the negative y axis, and subtracting 90 below restores the
		// x-axis angle. So v = (1, 0) with angleDeg 90 yields the unit vector (0, 1).
		float initialAngle = Mathf.Atan2(v.x, -v.y) * Mathf.Rad2Deg;
		float angle = ((initialAngle + angleDeg - 90) * Mathf.Deg2Rad);
		return new Vector2 (Mathf.Cos (angle), Mathf.Sin (angle));
	}

	/// <summary>
	/// Returns the clockwise angle from the positive x axis to pos2 as seen from pos1; for example,
	/// a difference of (2, 1) gives about 333.43.
	/// </summary>
	public static float GetAngleDegFromVectors (Vector3 pos1, Vector3 pos2) {
		float changeInX = pos2.x - pos1.x;
		float changeInY = pos2.y - pos1.y;

		//perpendicular lines at 90
		//parallel lines at 0
		float quadrantAngleOffset = 0;

		//if downrightvotres
		if (pos1.x > pos2.x && pos1.y > pos2.y) {
			quadrantAngleOffset+=90;
		}

		//if uprightvotres
		if (pos1.x > pos2.x && pos1.y < pos2.y) {
			quadrantAngleOffset+=180;
		}

		//if upleftvotres
		if (pos1.x < pos2.x && pos1.y < pos2.y) {
			quadrantAngleOffset+=270;
		}

		// If dx or dy is zero, no offset applies, so a target straight up or down gives 90 and one
		// straight left or right gives 0.
		float angle_Rad = Mathf.Atan2 (Mathf.Abs(changeInY),  Mathf.Abs(changeInX)); //angle to lean towards target (opposite sides are parallel with differing points of origin),
		float angle_deg= angle_Rad * Mathf.Rad2Deg; //convert to degrees

		//if facing 90 or 270 (our lines are perpendicular)
		if (quadrantAngleOffset == 90 || quadrantAngleOffset == 270) {
			// In these two quadrants the angle is complemented; for example, 26.57 becomes 63.43.
			angle_deg = 90 - angle_deg;
		}

		return angle_deg + quadrantAngleOffset;
	}

	/// <summary>
	/// Adds the target, then for each distance d from 1 up to aoeRange (at most 3) adds the first
	/// character at position +d, then the first at -d. For example, target 2 with range 1 and
	/// others at 1 and 3 gives [2, 3, 1].
	/// </summary>
	public static List<CharacterInBattle> FindTargets<T>(List<T> possibleTargets, T target, int aoeRange) where T : CharacterInBattle {
		List<CharacterInBattle> aoeTargets = new List<CharacterInBattle>();
		aoeTargets.Add (target);
		if (aoeRange > 0) {
			int posToCheck = target._position + 1;
			foreach(CharacterInBattle checkingTarget in possibleTargets) {
				if (checkingTarget._position == posToCheck) {
					aoeTargets.Add(checkingTarget);
					break;
				}
			}

			posToCheck = target._position - 1;
			foreach(CharacterInBattle checkingTarget in possibleTargets) {
				if (checkingTarget._position == posToCheck) {
					aoeTargets.Add(checkingTarget);
					break;
				}
			}

			if (aoeRange > 1) {
				posToCheck = target._position + 2;
				foreach(CharacterInBattle checkingTarget in possibleTargets) {
					if (checkingTarget._position == posToCheck) {
						aoeTargets.Add(checkingTarget);
						break;
					}
				}
				
				posToCheck = target._position - 2;
				foreach(CharacterInBattle checkingTarget in possibleTargets) {
					if (checkingTarget._position == posToCheck) {
						aoeTargets.Add(checkingTarget);
						break;
					}
				}
			}

			if (aoeRange > 2) {
				posToCheck = target._position + 3;
				foreach(CharacterInBattle checkingTarget in possibleTargets) {
					if (checkingTarget._position == posToCheck) {
						aoeTargets.Add(checkingTarget);
						break;
					}
				}
				
				posToCheck = target._position - 3;
				foreach(CharacterInBattle checkingTarget in possibleTargets) {
					if (checkingTarget._position == posToCheck) {
						aoeTargets.Add(checkingTarget);
						break;
					}
				}
			}
		}
		
		return aoeTargets;
	}
}
