/*
 * Holds enemy skill sets keyed by string, each a SKILLS entry.
 */
using System.Collections.Generic;

public class ENEMY_SKILLS {

	public Dictionary<string, SKILLS> ENEMY_SKILLS_Dic;
	
	public ENEMY_SKILLS() {
	}
	
	
}
