/*
 * Tests the sectorpadding program end to end and through its helpers: one test starts the built
 * program as a child process, sends file paths on standard input and checks the db text file it
 * writes; the other checks rounding to multiples and byte list copying.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace sectorpadding {
	public class ProgramTests{

		[Fact]
		public async Task writesdblines() {
			string name = Path.GetTempFileName();
			byte[] arr = new byte[21];
			// Values i*12 reach 240 at i = 20, so each fits in a byte without wrapping, and the
			// last is written as 0xF0.
			for (int i = 0; i < arr.Length; i++) { arr[i] = (byte)(i * 12); }
			File.WriteAllBytes(name, arr);

			ProcessStartInfo info = new ProcessStartInfo("dotnet", "sectorpadding.dll");
			info.WorkingDirectory = AppContext.BaseDirectory;
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			Process p = Process.Start(info);
			try {
				// A nonexistent path goes first, so the program must still go on to handle the
				// real path.
				p.StandardInput.WriteLine(name + ".missing");
				p.StandardInput.WriteLine(name);
				Task<string> read = Task.Run(() => {
					string line;
					while ((line = p.StandardOutput.ReadLine()) != null && line != "done") { }
					return line;
				});
				// Reading runs on its own task so that a hung program fails the test after 30
				// seconds instead of blocking it.
				Assert.Same(read, await Task.WhenAny(read, Task.Delay(30000)));
				Assert.Equal("done", await read);
			} finally {
				p.Kill(true);
			}

			// The 21 bytes give one line of 20 values and one line of 1, in uppercase hex without
			// zero padding.
			Assert.Equal(new string[] {
				"db 0x0,0xC,0x18,0x24,0x30,0x3C,0x48,0x54,0x60,0x6C,0x78,0x84,0x90,0x9C,0xA8,0xB4,0xC0,0xCC,0xD8,0xE4",
				"db 0xF0"
			}, File.ReadAllLines(name + ".txt"));
			File.Delete(name);
			File.Delete(name + ".txt");
		}

		[Fact]
		public void roundsandcopies() {
			// With false, 13 rounds up to 20; with true, it rounds down to 10. An exact multiple
			// stays as it is, and a multiple of 0 returns the input.
			Assert.Equal(20, Program.nearestmultiple(13, 10, false));
			Assert.Equal(10, Program.nearestmultiple(13, 10, true));
			Assert.Equal(20, Program.nearestmultiple(20, 10, false));
			Assert.Equal(13, Program.nearestmultiple(13, 0, true));

			List<byte> list = Program.AddBytesToList(new List<byte> { 0 }, new byte[] { 1, 2 });
			Assert.Equal(new byte[] { 0, 1, 2 }, Program.ListToByteArray(list));
		}
	}
}
