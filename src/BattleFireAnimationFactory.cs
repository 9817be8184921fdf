/*
 * Loads fire-animation records from a text asset when the component wakes and answers lookups by
 * animation name and slot. This happens only when the Globals object's chosenOne flag is set.
 * Otherwise the list stays empty and every lookup finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class BattleFireAnimationFactory : MonoBehaviour
{
	public TextAsset dataFile;
	List<BattleFireAnimation> battleFireAnimations = new List<BattleFireAnimation>();

	void Awake()
	{
		if(!GameObject.Find("Globals").GetComponent<Globals>().chosenOne){
        	return;
        }

        List<string> splitWords = new List<string>();
        splitWords.Add("---");
        // The text is cut at every "---", wherever it appears, and empty pieces are dropped. For
        // example, "name: a\n---\nname: b" yields two records.
        string[] splitFile = dataFile.text.Split(splitWords.ToArray(), StringSplitOptions.RemoveEmptyEntries);

        foreach(string entry in splitFile)
        {
            BattleFireAnimation battleFireAnimation = new BattleFireAnimation();

            string[] entryLines = entry.Split('\n');
            foreach(var line in entryLines)
            {
                string trimmedLine = line.Replace("\r", string.Empty);
                // Only the text between the first and second colon is kept as the value. For
                // example, "name: a:b" stores "a".
                string[] values = trimmedLine.Split(':'); 
                
                // Lines without a colon, such as blank lines, carry no key and are skipped.
                if(values.Length == 1)
                {
                    continue;
                }

                values[1] = values[1].Trim();
                values[0] = values[0].Trim();

                if(values[0] == "name"){ battleFireAnimation.animationName = values[1]; }
                if(values[0] == "slot"){ battleFireAnimation.slot = values[1]; }
                // A malformed number throws here and stops loading the rest of the file. The file
                // writes decimals with a point, whatever the machine's locale.
                if(values[0] == "timeToFire"){ battleFireAnimation.timeToFire = float.Parse(values[1], CultureInfo.InvariantCulture); }
                if(values[0] == "xOffset"){ battleFireAnimation.xPixelOffset = Int32.Parse(values[1]); }
                if(values[0] == "yOffset"){ battleFireAnimation.yPixelOffset = Int32.Parse(values[1]); }
            }

            // Every chunk adds a record, even when none of its keys matched, and unmatched fields
            // keep their defaults.
            battleFireAnimations.Add(battleFireAnimation);
        }
	}

	public BattleFireAnimation GetBattleFireAnimation(string name, string slot)
	{
		// Both strings must match exactly. The first match wins, and with no match the default of
		// the type is returned.
		return battleFireAnimations.Find(x => x.animationName == name && x.slot == slot);
	}
}
