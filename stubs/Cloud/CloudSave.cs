// Stand-in for the platform's cloud save service (the copy of the player's data kept with the
// online account): it keeps the last block sent for each account and name, in memory for the run;
// nothing in the program reads it back.
using System.Collections.Generic;

namespace Cloud
{
    public static class CloudSave
    {
        private static readonly Dictionary<string, byte[]> s_Blocks = new Dictionary<string, byte[]>();

        public static void Save(int aAccountId, string aName, byte[] aBlock)
        {
            s_Blocks[aAccountId + "/" + aName] = aBlock;
        }
    }
}
