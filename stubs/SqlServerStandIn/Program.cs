// A stand-in for Microsoft SQL Server, which no machine here can run: not SQL Server, and not part of the library.
// It speaks as much TDS as System.Data.SqlClient needs, on 127.0.0.1 only, and runs each batch on a SQLite file.
// No credential check and no encryption. Before a batch runs it rewrites "int PRIMARY KEY IDENTITY" and drops
// "TOP (100) PERCENT"; whatever else SQLite cannot run it refuses with an error, as a server refuses a statement.
// Usage: SqlServerStandIn <SQLite file> <port>
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
	public static class Program {

		public static void Main(string[] args) {
			claServidorTds objServidor = new claServidorTds(args[0], int.Parse(args[1]));
			Console.WriteLine("SQL Server stand-in on 127.0.0.1," + objServidor.intPuerto + " over " + args[0]);
			Thread.Sleep(Timeout.Infinite);
		}
	}

	public class claServidorTds : IDisposable {

		private readonly string strArchivo;
		private readonly TcpListener lsnServidor;

		public int intPuerto => ((IPEndPoint)lsnServidor.LocalEndpoint).Port;

		public claServidorTds(string strArchivo, int intPuerto) {
			this.strArchivo = strArchivo;
			lsnServidor = new TcpListener(IPAddress.Loopback, intPuerto);
			lsnServidor.Start();
			Task.Run(Aceptar_Clientes);
		}

		public void Dispose() {
			lsnServidor.Stop();
		}

		private async Task Aceptar_Clientes() {
			try {
				while (true) {
					TcpClient objCliente = await lsnServidor.AcceptTcpClientAsync();
					_ = Task.Run(() => Atender_Cliente(objCliente));
				}
			} catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException) {
				// Dispose detuvo el servidor.
			}
		}

		private void Atender_Cliente(TcpClient objCliente) {
			objCliente.NoDelay = true;
			using (objCliente)
			using (SqliteConnection cnSqlite = new SqliteConnection("Data Source=" + strArchivo)) {
				cnSqlite.Open();
				Stream stmCliente = objCliente.GetStream();
				try {
					while (true) {
						MemoryStream memMensaje = new MemoryStream();
						byte[] vecEncabezado = new byte[8];
						do {
							stmCliente.ReadExactly(vecEncabezado);
							byte[] vecDatos = new byte[(vecEncabezado[2] << 8 | vecEncabezado[3]) - 8];
							stmCliente.ReadExactly(vecDatos);
							memMensaje.Write(vecDatos);
						} while ((vecEncabezado[1] & 0x01) == 0);
						byte[] vecRespuesta;
						switch (vecEncabezado[0]) {
							case 0x12:
								vecRespuesta = Respuesta_Prelogin();
								break;
							case 0x10:
								vecRespuesta = Respuesta_Login();
								break;
							case 0x01:
								vecRespuesta = Ejecutar_Lote(cnSqlite, memMensaje.ToArray());
								break;
							default:
								vecRespuesta = Respuesta_Error("Message type " + vecEncabezado[0] + " is not supported by this stand-in.");
								break;
						}
						Enviar(stmCliente, vecRespuesta);
					}
				} catch (IOException) {
					// El cliente cerró la conexión.
				}
			}
		}

		// Cada mensaje sale en paquetes de respuesta (tipo 0x04) de 4096 bytes a lo más; el último lleva el estado 0x01.
		private static void Enviar(Stream stmCliente, byte[] vecRespuesta) {
			int intId = 1;
			for (int intPos = 0; intPos == 0 || intPos < vecRespuesta.Length; intPos += 4088, intId++) {
				int intLon = Math.Min(4088, vecRespuesta.Length - intPos);
				byte bytEstado = (byte)(intPos + intLon >= vecRespuesta.Length ? 0x01 : 0x00);
				stmCliente.Write(new byte[] { 0x04, bytEstado, (byte)((intLon + 8) >> 8), (byte)(intLon + 8), 0, 0, (byte)intId, 0 });
				stmCliente.Write(vecRespuesta, intPos, intLon);
			}
			stmCliente.Flush();
		}

		// VERSION, ENCRYPTION = 0x02 (no se cifra), INSTOPT, THREADID, MARS; luego 0xFF y los datos.
		private static byte[] Respuesta_Prelogin() {
			return new byte[] { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF,
				15, 0, 0x07, 0xD0, 0, 0, 0x02, 0, 0, 0, 0, 0, 0 };
		}

		private static byte[] Respuesta_Login() {
			MemoryStream memRespuesta = new MemoryStream();
			BinaryWriter bwRespuesta = new BinaryWriter(memRespuesta);
			byte[] vecNombre = Encoding.Unicode.GetBytes("SqlServerStandIn");
			bwRespuesta.Write((byte)0xAD);
			bwRespuesta.Write((ushort)(1 + 4 + 1 + vecNombre.Length + 4));
			bwRespuesta.Write(new byte[] { 1, 0x74, 0, 0, 0x04, (byte)(vecNombre.Length / 2) });
			bwRespuesta.Write(vecNombre);
			bwRespuesta.Write(new byte[] { 15, 0, 0x07, 0xD0 });
			Escribir_Done(bwRespuesta, 0x0000, 0);
			return memRespuesta.ToArray();
		}

		private static byte[] Respuesta_Error(string strMensaje) {
			MemoryStream memRespuesta = new MemoryStream();
			BinaryWriter bwRespuesta = new BinaryWriter(memRespuesta);
			byte[] vecMensaje = Encoding.Unicode.GetBytes(strMensaje);
			byte[] vecServidor = Encoding.Unicode.GetBytes("SqlServerStandIn");
			bwRespuesta.Write((byte)0xAA);
			bwRespuesta.Write((ushort)(4 + 1 + 1 + 2 + vecMensaje.Length + 1 + vecServidor.Length + 1 + 4));
			bwRespuesta.Write(50000);
			bwRespuesta.Write(new byte[] { 1, 16 });
			bwRespuesta.Write((ushort)strMensaje.Length);
			bwRespuesta.Write(vecMensaje);
			bwRespuesta.Write((byte)(vecServidor.Length / 2));
			bwRespuesta.Write(vecServidor);
			bwRespuesta.Write((byte)0);
			bwRespuesta.Write(1);
			Escribir_Done(bwRespuesta, 0x0002, 0);
			return memRespuesta.ToArray();
		}

		private static void Escribir_Done(BinaryWriter bwRespuesta, ushort intEstado, long intRenglones) {
			bwRespuesta.Write((byte)0xFD);
			bwRespuesta.Write(intEstado);
			bwRespuesta.Write((ushort)0);
			bwRespuesta.Write(intRenglones);
		}

		// El lote empieza con ALL_HEADERS (su longitud en los primeros 4 bytes); lo demás es la instrucción en UTF-16LE.
		private static byte[] Ejecutar_Lote(SqliteConnection cnSqlite, byte[] vecLote) {
			int intEncabezados = BitConverter.ToInt32(vecLote, 0);
			string strSql = Encoding.Unicode.GetString(vecLote, intEncabezados, vecLote.Length - intEncabezados);
			strSql = Regex.Replace(strSql, @"\bint\s+PRIMARY\s+KEY\s+IDENTITY\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
			strSql = Regex.Replace(strSql, @"\bTOP\s*(\(\s*100\s*\)|100)\s*PERCENT\b", "", RegexOptions.IgnoreCase);
			MemoryStream memRespuesta = new MemoryStream();
			BinaryWriter bwRespuesta = new BinaryWriter(memRespuesta);
			try {
				using (SqliteTransaction trSqlite = cnSqlite.BeginTransaction())
				using (SqliteDataReader rdSqlite = new SqliteCommand(strSql, cnSqlite, trSqlite).ExecuteReader()) {
					long intRenglones = 0;
					if (rdSqlite.FieldCount > 0) {
						bwRespuesta.Write((byte)0x81);
						bwRespuesta.Write((ushort)rdSqlite.FieldCount);
						for (int i = 0; i < rdSqlite.FieldCount; i++) {
							byte[] vecNombre = Encoding.Unicode.GetBytes(rdSqlite.GetName(i));
							bwRespuesta.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34, (byte)(vecNombre.Length / 2) });
							bwRespuesta.Write(vecNombre);
						}
						while (rdSqlite.Read()) {
							intRenglones++;
							bwRespuesta.Write((byte)0xD1);
							for (int i = 0; i < rdSqlite.FieldCount; i++) {
								if (rdSqlite.IsDBNull(i)) {
									bwRespuesta.Write((ushort)0xFFFF);
								} else {
									byte[] vecValor = Encoding.Unicode.GetBytes(Convert.ToString(rdSqlite.GetValue(i), CultureInfo.InvariantCulture));
									bwRespuesta.Write((ushort)vecValor.Length);
									bwRespuesta.Write(vecValor);
								}
							}
						}
					} else {
						rdSqlite.Close();
						intRenglones = Math.Max(0, rdSqlite.RecordsAffected);
					}
					Escribir_Done(bwRespuesta, 0x0010, intRenglones);
					rdSqlite.Close();
					// SQL Server checks a new view against its tables, columns and functions; SQLite does so only when it is read.
					Match mtVista = Regex.Match(strSql, @"^\s*CREATE\s+VIEW\s+(\S+)", RegexOptions.IgnoreCase);
					if (mtVista.Success) {
						new SqliteCommand("SELECT * FROM " + mtVista.Groups[1].Value + " LIMIT 0", cnSqlite, trSqlite).ExecuteReader().Close();
					}
					trSqlite.Commit();
				}
			} catch (SqliteException ex) {
				return Respuesta_Error(ex.Message);
			}
			return memRespuesta.ToArray();
		}
	}
}
