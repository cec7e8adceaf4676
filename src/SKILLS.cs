/*
 * Holds integer values keyed by string in one public dictionary.
 */
using System.Collections.Generic;

public class SKILLS {
	public Dictionary<string, int> SKILLS_Dic;		
	
	public SKILLS() {
	}
}
