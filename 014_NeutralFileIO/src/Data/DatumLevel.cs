/*
 * Stores named datum levels as a list of names with a parallel array of heights, both read by the
 * same index.
 */
using System.Collections.Generic;

namespace NeutralFileIO.Data
{
    public class DatumLevel
    {
        List<string> datumNames;
        double[] datumZ;

        public int NumLevels
        {
            get
            {
                if (datumNames != null)
                {
                    return datumNames.Count;
                }
                return 0;
            }
        }

        public void AddLevel(string name, double levelHeight)
        {
            if (datumNames == null)
            {
                datumNames = new List<string>(100);
            }

            // The height array grows in blocks of 100: whenever the count reaches 0, 100, 200 and
            // so on, a new array with 100 more slots is made and the existing heights are copied,
            // so at 100 levels it becomes 200 long.
            if (datumNames.Count % 100 == 0)
            {
                double[] dzz = new double[datumNames.Count + 100];
                for (int i = 0; i < datumNames.Count; i++)
                {
                    dzz[i] = datumZ[i];
                }

                datumZ = dzz;
            }

            datumZ[datumNames.Count] = levelHeight;
            datumNames.Add(name);
        }

        public string GetLevelNameByIndex(int index)
        {
            return this.datumNames[index];
        }

        public double GetLevelZbyIndex(int index)
        {
            return this.datumZ[index];
        }
    }
}
