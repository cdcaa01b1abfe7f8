/*
 * Serializable save data holding a click count and a name, which ToString formats into one line.
 */
using System;

namespace SaveGameFree
{
    [Serializable]
    public class DemoData
    {
        public int clickCount = 0;

        public string yourName = "Enter Your Name";

        public override string ToString()
        {
            return string.Format("[DemoData] Click Count: {0}, Your Name: {1}", clickCount, yourName);
        }
    }
}
