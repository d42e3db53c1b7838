/*
 * Exercises claActBDOpe.Verifica_Version against databases seeded directly in SQLite. Each test
 * writes a schema and rows into ope.db in its own temp folder, starts claServidorTds on that file,
 * runs the upgrade through the connection string Preparar_BD returns, then reads the same file
 * back with SQLite to check the result. Seeding has to come first because the server is
 * constructed on the file that seeding creates. Ejecutar_SQLite serves both for seeding and for
 * assertions. The tests expect the first 37 characters of OpeVersion_Vector to be '1' after an
 * upgrade.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using SqlServerStandIn;
using Xunit;

namespace dllActualizaBDOpe.Tests
{
	// Each test builds its database with plain SQLite, serves it through the SQL Server stand-in on a free port,
	// and reaches it only through claActBDOpe and System.Data.SqlClient.
	public class claActBDOpeTests : IDisposable {

		/// <summary>
		/// xUnit creates a new instance for every test, so each test gets a separate folder and a
		/// separate ope.db.
		/// </summary>
		private readonly string strCarpeta = Directory.CreateTempSubdirectory("ope").FullName;
		/// <summary>
		/// Only Preparar_BD sets this, so it stays null in any test that never calls it, and
		/// Dispose checks for null.
		/// </summary>
		private claServidorTds objServidor;

		public void Dispose() {
			objServidor?.Dispose();
		}

		private string Preparar_BD(string strSql) {
			Ejecutar_SQLite(strSql);
			objServidor = new claServidorTds(Path.Combine(strCarpeta, "ope.db"), 0);
			// The host,port form points the client at whatever port the server reports through
			// intPuerto.
			return "Data Source=127.0.0.1," + objServidor.intPuerto + ";User ID=sa;Password=sa";
		}

		private string Ejecutar_SQLite(string strSql) {
			using (SqliteConnection cnSqlite = new SqliteConnection("Data Source=" + Path.Combine(strCarpeta, "ope.db"))) {
				cnSqlite.Open();
				// Convert.ToString turns a null or DBNull result into an empty string, so seeding
				// scripts return "" and queries return their single value as text.
				return Convert.ToString(new SqliteCommand(strSql, cnSqlite).ExecuteScalar());
			}
		}

		private string Vector_Y_Catalogos() {
			// Joins the vector and the row counts of the four catalogs into one string, so two
			// runs can be compared in a single equality.
			return Ejecutar_SQLite("SELECT (SELECT OpeVersion_Vector FROM OpeVersion) || '|' || (SELECT COUNT(*) FROM OpeSuc) || '|' || (SELECT COUNT(*) FROM OpeCmb) || '|' || (SELECT COUNT(*) FROM OpeSatBan) || '|' || (SELECT COUNT(*) FROM OpeCbc)");
		}

		[Fact]
		public void Verifica_Version_Lleva_Una_BD_Anterior_Al_Paso_37() {
			// Thirty steps are already marked, and the URL holds an escaped quote followed by
			// trailing spaces.
			string strConexion = Preparar_BD(
				"CREATE TABLE OpeVersion (OpeVersion_Vector char(100)); INSERT INTO OpeVersion VALUES ('" + new string('1', 30) + new string('0', 70) + "');" +
				"CREATE TABLE OpePrm (OpePrm_Cve char(4) PRIMARY KEY, OpePrm_Url char(50)); INSERT INTO OpePrm VALUES ('0001', 'http://ope.example/o''brien  ');" +
				"CREATE TABLE OpeDoc (OpeDoc_Cve char(12) PRIMARY KEY); INSERT INTO OpeDoc VALUES ('F1');" +
				"CREATE TABLE OpeCbc (OpeCbc_Cve char(5) PRIMARY KEY, OpeCbc_Des char(12), OpeCbc_Tc decimal (18,4), OpeCbc_Sta char(1));" +
				"CREATE TABLE OpeCli (OpeCli_Cve char(5) PRIMARY KEY); CREATE TABLE OpeVta (OpeVta_Cve char(12) PRIMARY KEY); CREATE TABLE OpeAnv (OpeAnv_Fec datetime PRIMARY KEY);" +
				"CREATE TABLE OpeIar (OpeIar_Cve char(12) PRIMARY KEY); CREATE TABLE OpeMov (OpeMov_Con int PRIMARY KEY); CREATE TABLE OpeIns (OpeIns_Cve char(12) PRIMARY KEY);" +
				"CREATE TABLE OpePrv (OpePrv_Cve char(5) PRIMARY KEY); CREATE TABLE OpeFol (OpeFol_Cve char(2) PRIMARY KEY)");

			new claActBDOpe(strConexion).Verifica_Version();

			Assert.Equal(new string('1', 37), Ejecutar_SQLite("SELECT substr(OpeVersion_Vector, 1, 37) FROM OpeVersion"));
			// Neither column exists in the seed, yet after the upgrade both must be present with
			// value 000.
			Assert.Equal("000|000", Ejecutar_SQLite("SELECT OpePrm_Suc || '|' || (SELECT OpeDoc_NumSuc FROM OpeDoc) FROM OpePrm"));
			// OpeSuc is built from the OpePrm row, with the URL's trailing spaces removed.
			Assert.Equal("000|http://ope.example/o'brien", Ejecutar_SQLite("SELECT group_concat(OpeSuc_Cve || '|' || OpeSuc_Url) FROM OpeSuc"));
			// Groups OpeCmb by key in insertion order and checks each key's row count, highest
			// OpeCmb_Ord and description; for example key 03 has 10 rows with top order 10.
			Assert.Equal("01 16 16 601 General de Ley Personas Morales,02 2 02 Pago en una sola exhibición,03 10 10 01 Efectivo,04 4 04 Normal",
				Ejecutar_SQLite("SELECT group_concat(OpeCmb_Cve || ' ' || intNum || ' ' || strUlt || ' ' || OpeCmb_Des) FROM (SELECT OpeCmb_Cve, COUNT(*) AS intNum, MAX(OpeCmb_Ord) AS strUlt, OpeCmb_Des, MIN(OpeCmb_Con) FROM OpeCmb GROUP BY OpeCmb_Cve ORDER BY MIN(OpeCmb_Con))"));
			// Expects 103 banks in total, followed by the names of only the five listed keys.
			Assert.Equal("103|BANAMEX|ESTRUCTURADORES|B&B|OPCIONES EMPRESARIALES DEL NOROESTE|INDEVAL",
				Ejecutar_SQLite("SELECT COUNT(*) || '|' || group_concat(OpeSatBan_Nom, '|') FILTER (WHERE OpeSatBan_Cve IN ('002', '606', '610', '659', '902')) FROM OpeSatBan"));
			Assert.Equal("91 EFECTIVO 1,92 CHEQUE 1,93 TRANSFER. 1,94 T. CREDITO 1,95 T. DEBITO 1,96 VALES 1,97 MONEDERO 1,98 DINERO ELEC. 1,99 OTROS 1",
				Ejecutar_SQLite("SELECT group_concat(OpeCbc_Cve || ' ' || OpeCbc_Des || ' ' || OpeCbc_Tc) FROM (SELECT * FROM OpeCbc ORDER BY OpeCbc_Cve)"));

			// A second run on an up-to-date database must change neither the vector nor any
			// catalog count.
			string strAntes = Vector_Y_Catalogos();
			new claActBDOpe(strConexion).Verifica_Version();
			Assert.Equal(strAntes, Vector_Y_Catalogos());
		}

		[Fact]
		public void Verifica_Version_Del_Paso_36_Al_37_Respeta_OpeCli_EnvEma() {
			// Only step 37 is left unmarked.
			string strConexion = Preparar_BD(
				"CREATE TABLE OpeVersion (OpeVersion_Vector char(100)); INSERT INTO OpeVersion VALUES ('" + new string('1', 36) + new string('0', 64) + "');" +
				"CREATE TABLE OpeCli (OpeCli_Cve char(5) PRIMARY KEY, OpeCli_EnvEma char(1)); INSERT INTO OpeCli VALUES ('C1', '0'), ('C2', '1'), ('C3', NULL)");

			new claActBDOpe(strConexion).Verifica_Version();

			// A NULL EnvEma becomes 1, while existing 0 and 1 values are kept.
			Assert.Equal("C1 0,C2 1,C3 1", Ejecutar_SQLite("SELECT group_concat(OpeCli_Cve || ' ' || OpeCli_EnvEma) FROM (SELECT * FROM OpeCli ORDER BY OpeCli_Cve)"));
		}

		[Fact]
		public void Verifica_Version_Crea_OpeVersion_Donde_Falta() {
			// There is no OpeVersion table, so the upgrade must create it and still end with 37
			// marked steps.
			string strConexion = Preparar_BD("CREATE TABLE OpeDoc (OpeDoc_Cve char(12) PRIMARY KEY)");

			new claActBDOpe(strConexion).Verifica_Version();

			Assert.Equal(new string('1', 37), Ejecutar_SQLite("SELECT substr(OpeVersion_Vector, 1, 37) FROM OpeVersion"));
		}

		[Fact]
		public void Verifica_Version_Avisa_El_Paso_Que_No_Pudo_Marcar() {
			// SQLite cannot update a view, so marking step 1 fails and the message must name that
			// step.
			string strConexion = Preparar_BD("CREATE VIEW OpeVersion AS SELECT '" + new string('0', 100) + "' AS OpeVersion_Vector");

			Exception ex = Assert.Throws<Exception>(() => new claActBDOpe(strConexion).Verifica_Version());

			Assert.EndsWith("paso 1.", ex.Message);
		}
	}
}
