/*
 * Holds map entries keyed by string, each a MAP_ITEM.
 */
using System.Collections.Generic;

public class MAP {
	
    public Dictionary<string, MAP_ITEM> MAP_Dic;
    
    public MAP() {
    }
}
