// The host's part: bring the Ope database named by the connection string up to date at start-up.
// Usage: dotnet run --project example -- "<connection string>"
using System;
using dllActualizaBDOpe;

public static class Program {

	public static int Main(string[] args) {
		try {
			new claActBDOpe(args[0]).Verifica_Version();
		} catch (Exception ex) {
			Console.WriteLine(ex.Message);
			return 1;
		}
		Console.WriteLine("La base de datos está actualizada.");
		return 0;
	}
}
