/*
 * Asks for a file path until an existing file is named, then writes each byte of that file as NASM
 * "db" lines of up to twenty hex values to the same path with ".txt" appended; the static helpers
 * round integers and move bytes between lists and arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace sectorpadding {
	class Program{

		static void Main(string[] args) {
            Console.WriteLine("Type name of bitmap file : ");
			string name = "";
			while (true)
			{
				name = Console.ReadLine();
				if (File.Exists(name)) { break; }
			}
            
            
            #region header nasm file generator
            byte[] arr = File.ReadAllBytes(name);
            int perline = 0;
            string line = "db ";
            
            List<string> lines = new List<string>();
            foreach (byte b in arr)
            {
                // The "X" format adds no leading zero, so byte 10 becomes 0xA.
                line += "0x" + b.ToString("X");
                perline++;
                if (perline == 20)
                {
                    lines.Add(line);
                    line = "db ";
                    perline = 0;
                }
                else
                {
                    line += ",";
                }
            }

            // Only a partial last line still ends with a comma; an empty file yields no lines.
            if (perline > 0)
            {
                lines.Add(line.TrimEnd(','));
            }

            File.WriteAllLines(name + ".txt", lines);
            Console.WriteLine("done");
            // Spins without end, so the program never returns by itself.
            while (true){}
            #endregion
        }
		
        /// <summary>
        /// Rounds up to a multiple, or down when flr is true: 13 and 8 give 16, or 8.
        /// </summary>
        public static int nearestmultiple(int numToRound, int multiple, bool flr) {
			if(multiple == 0)
				return numToRound;

			int remainder = numToRound % multiple;
			if(remainder == 0)
				return numToRound;
			
			if (!flr) { return numToRound + multiple - remainder; }
			
			return numToRound - remainder;
		}

		/// <summary>
		/// Appends in place and returns the same list it was given.
		/// </summary>
		public static List<byte> AddBytesToList(List<byte> list, byte[] bytes) {
			foreach (byte b in bytes) {
				list.Add(b);
			}

			return list;
		}

		public static byte[] ListToByteArray(List<byte> list) {
			byte[] arr = new byte[list.Count];
			for ( int j = 0; j < list.Count; j++) {
				arr[j] = list[j];
			}

			return arr;
		}
	}
}
