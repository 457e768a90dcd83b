/*
 * Static utilities for angle conversion, for copying one row of a two-dimensional float array, and
 * for saving or loading a DLLResult as a file with BinaryFormatter.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DllAccess
{
    public class Helpers
    {
        public static double DegreesToRadians(double degrees)
        {
            return Math.PI * (degrees / 180);
        }
        public static double RadiansToDegrees(double radians)
        {
            return radians * (180 / Math.PI);
        }

        public static float[] GetColumnFromArray(int dimension, float[,] array)
        {
            // Copies array[dimension, i] across the second dimension, so a 3×12 array with
            // dimension 1 gives the 12 values of its second row.
            var result = new float[array.GetLength(1)];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = array[dimension, i];
            }
            return result;
        }
        public static void SerializeResult(string filename, DLLResult result)
        {
            using (FileStream fs = new FileStream(filename, FileMode.OpenOrCreate))
            {
                BinaryFormatter bf = new BinaryFormatter();
            
                bf.Serialize(fs, result);
            }
        }

        public static DLLResult UnserializeResult(string filename)
        {
            DLLResult result;
            // FileMode.Open throws if the file does not exist, and the cast fails if the stored
            // object is not a DLLResult.
            using (FileStream fs = new FileStream(filename, FileMode.Open))
            {
                BinaryFormatter bf = new BinaryFormatter();
                result = (DLLResult)bf.Deserialize(fs);
            }
            return result;
        }
    }

    
}
