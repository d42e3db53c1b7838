/*
 * Brings an existing database up to a fixed schema by running 37 numbered upgrade steps in order,
 * each guarded by one character of strVector. Before every step Verifica_Version calls
 * Leer_TablaVersion and tests position N of strVector. When the step is due, each SQL statement is
 * placed in the shared field strVersion and sent by the Actualiza_BDOpe call that follows it. The
 * step ends by writing '1' at position N and storing the whole string in OpeVersion. Later steps
 * alter or rebuild tables and views that earlier steps create, so their order matters, and
 * Validar_Version closes the run.
 */
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace dllActualizaBDOpe
{
	public partial class claActBDOpe {

		/// <summary>
		/// Takes no parameters and returns nothing. It always walks from step 1 to step 37, whether
		/// or not any step ran, so on a database with every flag set it only makes 37
		/// Leer_TablaVersion calls and then reaches Validar_Version. Position N of strVector
		/// belongs to step N alone. A new step must take the next unused position, test it the same
		/// way and end with the same two-statement flag update.
		/// </summary>
		public void Verifica_Version() {
			Leer_TablaVersion();

			// Strings.Mid is 1-based and returns an empty string when the start lies past the end
			// of the string. This '== "0"' test therefore runs step 1 only when the first
			// character is literally '0', and a missing first character skips the step. Steps 2 to
			// 21 and several later ones test '!= "1"' instead. That form runs the step for any
			// character other than '1', including the empty result for a position beyond the end.
			if (Strings.Mid(strVector, 1, 1)== "0") {
				// The CREATE is sent without checking the database first; only the flag character
				// decides whether this statement goes out at all.
				strVersion = "CREATE TABLE OpePlu2 (OpePlu2_Plu char(5) NOT NULL, OpePlu2_Nom char(24), OpePlu2_Nco char(12), OpePlu2_Pr1 decimal (18,2), OpePlu2_Pr2 decimal (18,2), OpePlu2_Pr3 decimal (18,2), OpePlu2_Tip char(1), PRIMARY KEY (OpePlu2_Plu))";
				// Actualiza_BDOpe takes no argument and acts on whatever strVersion holds when it
				// is called. Each assignment must therefore come directly before its call, and
				// moving an assignment past another call would send the wrong statement.
				Actualiza_BDOpe();
				// Remove and Insert are 0-based while Mid is 1-based, hence the N-1 index.
				// Example: "0110" becomes "110" after Remove(0, 1) and "1110" after Insert(0,
				// "1"), so only position 1 changes. Remove throws ArgumentOutOfRangeException when
				// the string is shorter than N, so strVector must already reach position N for
				// step N to mark itself.
				strVector = strVector.Remove(1-1, 1).Insert(1-1, "1");
				// The flag string is written only after every statement of the step has been sent.
				// This UPDATE has no WHERE clause, so every row of OpeVersion receives the same
				// value. Until this point is reached the step's character stays unmarked, and the
				// whole step is sent again on the next call. The value is passed through
				// PreparaStr before it is concatenated into the statement.
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				// Any statement that belongs to a step has to be placed before this flag update. A
				// statement added after it would run only after the step is already recorded as
				// done.
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			// From step 2 to step 21 the test is '!= "1"'. A position holding '0', any other
			// character, or nothing at all selects the step.
			if (Strings.Mid(strVector, 2, 1)!= "1") {
				// OpePrm_Dig is added as a nullable int with no default and no UPDATE in this
				// step, so existing OpePrm rows hold NULL in it.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Dig int";
				Actualiza_BDOpe();
				// For step 2 the index is 1: "1000" becomes "1100". Only the second character
				// changes, whatever the others hold.
				strVector = strVector.Remove(2-1, 1).Insert(2-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 3, 1)!= "1") {
				// Step 3 sends two ALTER statements, both on OpeCli, before its flag. The flag is
				// written only after both calls have returned.
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_Dia int";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_Cre decimal (18,4)";
				Actualiza_BDOpe();
				strVector = strVector.Remove(3-1, 1).Insert(3-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 4, 1)!= "1") {

				// OpePrm_Sug gets no value here, so existing rows hold NULL until something writes
				// it.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Sug char(2)";
				Actualiza_BDOpe();
				strVector = strVector.Remove(4-1, 1).Insert(4-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 5, 1)!= "1") {
				// OpeSel gains two columns in this step. The later vwTri2 view joins OpeSel on
				// OpeSel_Clave and reads OpeSel_Desc, which this step does not touch.
				strVersion = "ALTER TABLE OpeSel ADD OpeSel_Cta char(19)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeSel ADD OpeSel_Nom char(100)";
				Actualiza_BDOpe();
				strVector = strVector.Remove(5-1, 1).Insert(5-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 6, 1)!= "1") {
				// Step 6 adds OpeCli_Zon and creates OpeZon and OpeTri. OpeZon keys on a
				// three-character OpeZon_Cve, the same width as OpeCli_Zon and OpeTri_Zon, and
				// OpeTri keys on a six-character OpeTri_Cve.
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_Zon char(3)";
				Actualiza_BDOpe();

				strVersion = "CREATE TABLE OpeZon (OpeZon_Cve char(3) NOT NULL, OpeZon_Des char(80), PRIMARY KEY (OpeZon_Cve))";
				Actualiza_BDOpe();

				// OpeTri_Imp is decimal(18,2), so amounts keep two decimal places; the server
				// rounds a value such as 12.345 to 12.35 on insert.
				strVersion = "CREATE TABLE OpeTri (OpeTri_Cve char(6) NOT NULL, OpeTri_Zon char(3), OpeTri_Sel char(3), OpeTri_Cta char(19), OpeTri_Nom char(100), OpeTri_Imp decimal (18,2), PRIMARY KEY (OpeTri_Cve))";
				Actualiza_BDOpe();
				strVector = strVector.Remove(6-1, 1).Insert(6-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 7, 1)!= "1") {
				// vwTri only renames OpeTri columns to short a-prefixed aliases. It must exist
				// before vwTri2, which selects from it.
				strVersion = "CREATE VIEW vwTri AS SELECT OpeTri_Cve AS aCve, OpeTri_Zon AS aZon, OpeTri_Sel AS aSel, OpeTri_Cta AS aCta, OpeTri_Nom AS aNom, OpeTri_Imp AS aImp FROM OpeTri";
				Actualiza_BDOpe();

				// vwTri2 uses INNER JOINs, so an OpeTri row appears only when its zone code
				// matches an OpeZon_Cve and its Sel code matches an OpeSel_Clave. A row with
				// either value missing or unmatched drops out of the view.
				strVersion = "CREATE VIEW vwTri2 AS SELECT vwTri.aZon AS aZon, OpeZon.OpeZon_Des AS aDzo, vwTri.aSel AS aSel, OpeSel.OpeSel_Desc AS aDse, vwTri.aCta AS aCta, vwTri.aNom AS aNom, vwTri.aImp AS aImp FROM vwTri INNER JOIN OpeZon ON vwTri.aZon = OpeZon.OpeZon_Cve INNER JOIN OpeSel ON vwTri.aSel = OpeSel.OpeSel_Clave";
				Actualiza_BDOpe();
				strVector = strVector.Remove(7-1, 1).Insert(7-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 8, 1)!= "1") {
				// Step 8 adds two OpeTri columns and then rebuilds both views over OpeTri. Each
				// view names its columns explicitly, so it does not show a new table column until
				// it is recreated.
				strVersion = "ALTER TABLE OpeTri ADD OpeTri_Ct2 char(19)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeTri ADD OpeTri_Nc2 char(100)";
				Actualiza_BDOpe();
				// vwTri is dropped and recreated first because the new vwTri2 selects vwTri.aCt2
				// and vwTri.aNc2, which exist only in the new vwTri.
				strVersion = "DROP VIEW vwTri";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwTri AS SELECT OpeTri_Cve AS aCve, OpeTri_Zon AS aZon, OpeTri_Sel AS aSel, OpeTri_Cta AS aCta, OpeTri_Nom AS aNom, OpeTri_Imp AS aImp, OpeTri_Ct2 AS aCt2, OpeTri_Nc2 AS aNc2 FROM OpeTri";
				Actualiza_BDOpe();
				// vwTri2 is rebuilt after vwTri so that its aCt2 and aNc2 references resolve.
				// Creating it earlier would fail to bind those column names.
				strVersion = "DROP VIEW vwTri2";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwTri2 AS SELECT vwTri.aZon AS aZon, OpeZon.OpeZon_Des AS aDzo, vwTri.aSel AS aSel, OpeSel.OpeSel_Desc AS aDse, vwTri.aCta AS aCta, vwTri.aNom AS aNom, vwTri.aImp AS aImp, vwTri.aCt2 AS aCt2, vwTri.aNc2 AS aNc2 FROM vwTri INNER JOIN OpeZon ON vwTri.aZon = OpeZon.OpeZon_Cve INNER JOIN OpeSel ON vwTri.aSel = OpeSel.OpeSel_Clave";
				Actualiza_BDOpe();

				// OpePrv_Zon is added before vwPrv is rebuilt, since the new vwPrv selects it as
				// aZon.
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Zon char(3)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwPrv";
				Actualiza_BDOpe();
				// vwPrv INNER JOINs OpeCiu on OpePrv_Ciu, so an OpePrv row whose OpePrv_Ciu has no
				// OpeCiu_Cve match is not listed.
				strVersion = "CREATE VIEW vwPrv AS SELECT OpePrv_Cve AS aCve, OpePrv_Rfc AS aRfc, OpePrv_Nom AS aNom, OpePrv_Dom AS aDom, OpePrv_Col AS aCol, OpePrv_Ciu AS aCiu, OpeCiu_Ciu AS aNci, OpePrv_Tel AS aTel, OpePrv_Fax AS aFax, OpePrv_Ema AS aEma, OpePrv_Fol AS aFol, OpePrv_Cur AS aCur, OpePrv_Gpo AS aGpo, OpePrv_Sel AS aSel, OpePrv_Tte AS aTte, OpePrv_Top AS aTop, OpePrv_Cta AS aCta, OpePrv_CtaNom AS aNoc, OpePrv_Ct2 AS aCt2, OpePrv_Ct2Nom AS aNo2, OpePrv_Cp AS aCp, OpePrv_Zon AS aZon FROM OpePrv INNER JOIN OpeCiu ON OpePrv_Ciu = OpeCiu_Cve";
				Actualiza_BDOpe();

				strVector = strVector.Remove(8-1, 1).Insert(8-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 9, 1)!= "1") {
				// Step 9 creates vwZon for the first time, with no DROP before it. Steps 15 and 23
				// drop and rebuild vwZon as OpeZon gains columns.
				strVersion = "ALTER TABLE OpeZon ADD OpeZon_Cta char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeZon ADD OpeZon_Nom char(100)";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwZon AS SELECT OpeZon_Cve AS aCve, OpeZon_Des AS aDes, OpeZon_Cta AS aCta, OpeZon_Nom AS aNom FROM OpeZon";
				Actualiza_BDOpe();
				// vwCli is rebuilt to add aDia, aCre and aZon, the OpeCli columns from steps 3 and
				// 6. Steps 10, 23, 29 and 36 rebuild it again, each time listing every earlier
				// column plus the new ones.
				strVersion = "DROP VIEW vwCli";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCli AS SELECT OpeCli_Cve AS aCve, OpeCli_Rfc AS aRfc, OpeCli_Nom AS aNom, OpeCli_Dom AS aDom, OpeCli_Col AS aCol, OpeCli_Ciu AS aCiu, OpeCiu_Ciu AS aNoc, OpeCli_Cp AS aCp, OpeCli_Tel AS aTel, OpeCli_Fax AS aFax, OpeCli_Ema AS aEma, OpeCli_Fol AS aFol, OpeCli_Cur AS aCur, OpeCli_Gpo AS aGpo, OpeCli_Sel AS aSel, OpeCli_Tte AS aTte, OpeCli_Top AS aTop, OpeCli_Cta AS aCta, OpeCli_CtaNom AS aCtaNom, OpeCli_Ct2 AS aCt2, OpeCli_Ct2Nom AS aCt2Nom, OpeCli_TabPre AS aTabPre, OpeCli_Dsc AS aDsc, OpeCli_Dia AS aDia, OpeCli_Cre AS aCre, OpeCli_Zon AS aZon FROM OpeCli INNER JOIN OpeCiu ON OpeCli_Ciu = OpeCiu_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(9-1, 1).Insert(9-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 10, 1)!= "1") {
				// Step 10 adds one OpeCli column and seven decimal(18,4) OpeIns columns. It then
				// rebuilds vwCli and vwIns so both views expose them.
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_NomCom char(80)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Cd0 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Pd1 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Pd2 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Pd3 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Pd4 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Pd5 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Tca decimal (18,4)";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwCli";
				Actualiza_BDOpe();
				// This vwCli appends aNomCom at the end, so every earlier alias keeps its
				// position.
				strVersion = "CREATE VIEW vwCli AS SELECT OpeCli_Cve AS aCve, OpeCli_Rfc AS aRfc, OpeCli_Nom AS aNom, OpeCli_Dom AS aDom, OpeCli_Col AS aCol, OpeCli_Ciu AS aCiu, OpeCiu_Ciu AS aNoc, OpeCli_Cp AS aCp, OpeCli_Tel AS aTel, OpeCli_Fax AS aFax, OpeCli_Ema AS aEma, OpeCli_Fol AS aFol, OpeCli_Cur AS aCur, OpeCli_Gpo AS aGpo, OpeCli_Sel AS aSel, OpeCli_Tte AS aTte, OpeCli_Top AS aTop, OpeCli_Cta AS aCta, OpeCli_CtaNom AS aCtaNom, OpeCli_Ct2 AS aCt2, OpeCli_Ct2Nom AS aCt2Nom, OpeCli_TabPre AS aTabPre, OpeCli_Dsc AS aDsc, OpeCli_Dia AS aDia, OpeCli_Cre AS aCre, OpeCli_Zon AS aZon, OpeCli_NomCom AS aNomCom FROM OpeCli INNER JOIN OpeCiu ON OpeCli_Ciu = OpeCiu_Cve";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwIns";
				Actualiza_BDOpe();
				// vwIns derives two columns from the key: aTip and aSup are both the first
				// character of OpeIns_Cve, so a key "A1234" gives "A" for each. aJpg is an empty
				// value cast to image, so the column exists with no stored data. The INNER JOIN to
				// OpeTip drops OpeIns rows whose OpeIns_Tip has no match.
				strVersion = "CREATE VIEW vwIns AS SELECT OpeIns_Cve AS aCve, LEFT(OpeIns_Cve, 1) AS aTip, OpeIns_Des AS aDes, OpeIns_Pco AS aPco, OpeIns_Uco AS aUco, OpeIns_Pan AS aPan, OpeIns_Uan AS aUan, OpeIns_Fco AS aFco, OpeIns_Fec AS aFec, OpeIns_Prv AS aPrv, OpeIns_Upc AS aUpc, OpeIns_Gpo AS aGpo, OpeTip_Des AS aNot, OpeIns_Sel AS aSel, OpeIns_Img AS aImg, CAST('' AS Image) AS aJpg, LEFT(OpeIns_Cve, 1) AS aSup, OpeIns_Iva AS aIva, OpeIns_Spo AS aSpo, OpeIns_Vcr AS aVcr, OpeIns_Min AS aMin, OpeIns_Max AS aMax, OpeIns_Pve AS aPve, OpeIns_Pre AS aPre, OpeIns_Pes AS aPes, OpeIns_Pr4 AS aPr4, OpeIns_Pr5 AS aPr5, OpeIns_Pov AS aPov, OpeIns_Por AS aPor, OpeIns_Poe AS aPoe, OpeIns_Po4 AS aPo4, OpeIns_Po5 AS aPo5, OpeIns_Ped AS aPed, OpeIns_Cd0 AS aCd0, OpeIns_Pd1 AS aPd1, OpeIns_Pd2 AS aPd2, OpeIns_Pd3 AS aPd3, OpeIns_Pd4 AS aPd4, OpeIns_Pd5 AS aPd5, OpeIns_Tca AS aTca FROM OpeIns INNER JOIN OpeTip ON OpeIns_Tip = OpeTip_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(10-1, 1).Insert(10-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 11, 1)!= "1") {
				// OpeMpr_Txt is char(250), so the server pads stored text with spaces to 250
				// characters.
				strVersion = "ALTER TABLE OpeMpr ADD OpeMpr_Txt char(250)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwMpr";
				Actualiza_BDOpe();
				// vwMpr computes aExt as OpeMpr_Can times OpeMpr_Uni, so 3 and 12.50 give 37.50.
				// SUBSTRING splits OpePre_Cve: characters 1 to 4 become aAno and characters 5 to
				// 10 become aOco, so "ABCD123456" yields "ABCD" and "123456". OpeCc is LEFT OUTER
				// joined, so a row with no OpeCc match stays listed with aCc NULL.
				strVersion = "CREATE VIEW vwMpr AS SELECT TOP 100 PERCENT OpeMpr.OpeMpr_Con AS aCon, OpeMpr.OpeMpr_Cve AS aCve, OpeMpr.OpeMpr_Ins AS aIns, OpeIns.OpeIns_Des AS aDes, OpeMpr.OpeMpr_Can AS aCan, OpeMpr.OpeMpr_Sur AS aSur, OpeIns.OpeIns_Uco AS aUco, OpeMpr.OpeMpr_Uni AS aUni, OpeMpr.OpeMpr_Can * OpeMpr.OpeMpr_Uni AS aExt, OpeIns.OpeIns_Iva AS aTiv, OpeMpr.OpeMpr_Iva AS aIva, OpePre.OpePre_Num AS aNum, OpeCli.OpeCli_Rfc AS aRfc, OpeCli.OpeCli_Nom AS aNom, OpeCli.OpeCli_Dom AS aDom, OpeCli.OpeCli_Col AS aCol, OpeCiu.OpeCiu_Ciu AS aCiu, OpeCli.OpeCli_Cp AS aCp, OpeCli.OpeCli_Fol AS aFol, OpeCli.OpeCli_Cur AS aCur, OpeIns.OpeIns_Gpo AS aGpo, OpeIns.OpeIns_Sel AS aSel, OpeIns.OpeIns_Tip AS aTii, OpePre.OpePre_Fec AS aFec, OpePre.OpePre_Tca AS aTca, OpePre.OpePre_Mon AS aMon, SUBSTRING(OpePre.OpePre_Cve, 1, 4) AS aAno, SUBSTRING(OpePre.OpePre_Cve, 5, 6) AS aOco, OpePre.OpePre_Sta AS aSta, OpePre.OpePre_Hoj AS aHoj, OpePre.OpePre_Ord AS aOrd, OpePre.OpePre_Age AS aAge, OpeCc.OpeCc_Nom AS aCc, OpePre.OpePre_Sfa AS aSfa, OpeMpr.OpeMpr_Txt AS aTxt FROM   OpePre INNER JOIN OpeMpr INNER JOIN OpeIns ON OpeMpr.OpeMpr_Ins = OpeIns.OpeIns_Cve ON OpePre.OpePre_Cve = OpeMpr.OpeMpr_Cve INNER JOIN OpeCli INNER JOIN OpeCiu ON OpeCli.OpeCli_Ciu = OpeCiu.OpeCiu_Cve ON OpePre.OpePre_Num = OpeCli.OpeCli_Cve LEFT OUTER JOIN OpeCc ON OpePre.OpePre_Cc = OpeCc.OpeCc_Cve ORDER BY OpeMpr.OpeMpr_Con";
				Actualiza_BDOpe();
				strVector = strVector.Remove(11-1, 1).Insert(11-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 12, 1)!= "1") {
				// Step 12 adds five OpePrv columns. It then rebuilds vwPrv to list them after the
				// aZon column added in step 8.
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_NomCom char(80)";
				Actualiza_BDOpe();



				strVersion = "ALTER TABLE OpePrv ADD OpePrv_TabPre char(1)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Dsc decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Dia int";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Cre decimal (18,4)";
				Actualiza_BDOpe();


				strVersion = "DROP VIEW vwPrv";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwPrv AS SELECT OpePrv_Cve AS aCve, OpePrv_Rfc AS aRfc, OpePrv_Nom AS aNom, OpePrv_Dom AS aDom, OpePrv_Col AS aCol, OpePrv_Ciu AS aCiu, OpeCiu_Ciu AS aNci, OpePrv_Tel AS aTel, OpePrv_Fax AS aFax, OpePrv_Ema AS aEma, OpePrv_Fol AS aFol, OpePrv_Cur AS aCur, OpePrv_Gpo AS aGpo, OpePrv_Sel AS aSel, OpePrv_Tte AS aTte, OpePrv_Top AS aTop, OpePrv_Cta AS aCta, OpePrv_CtaNom AS aNoc, OpePrv_Ct2 AS aCt2, OpePrv_Ct2Nom AS aNo2, OpePrv_Cp AS aCp, OpePrv_Zon AS aZon, OpePrv_NomCom AS aNomCom, OpePrv_TabPre AS aTabPre, OpePrv_Dsc AS aDsc, OpePrv_Dia AS aDia, OpePrv_Cre AS aCre FROM OpePrv INNER JOIN OpeCiu ON OpePrv_Ciu = OpeCiu_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(12-1, 1).Insert(12-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 13, 1)!= "1") {
				// OpeGpo_Can becomes decimal(18,4), which allows 14 digits before the point. The
				// server refuses the change if an existing value does not fit.
				strVersion = "ALTER TABLE OpeGpo ALTER COLUMN OpeGpo_Can decimal (18,4)";
				Actualiza_BDOpe();
				// vwStk is dropped and recreated after the type change. In the new view aEnt, aSue
				// and aInv are the constant 0.0000 on every row. Its INNER JOINs to OpeGpo and
				// OpeIns keep only OpeStk rows that match both.
				strVersion = "DROP VIEW vwStk";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwStk AS SELECT OpeStk.OpeStk_Con AS aCon, OpeStk.OpeStk_Gpo AS aGpo, OpeGpo.OpeGpo_Desc AS aDgp, OpeStk.OpeStk_Ins AS aIns, OpeIns.OpeIns_Des AS aDes, OpeIns.OpeIns_Uco AS aUni, OpeIns.OpeIns_Pco AS aPco, OpeStk.OpeStk_Max AS aCan, OpeIns.OpeIns_Uan AS aUan, OpeIns.OpeIns_Prv AS aPrv, OpeIns.OpeIns_Upc AS aUpc, OpeIns.OpeIns_Fco AS aFco, 0.0000 AS aEnt, 0.0000 AS aSue, 0.0000 AS aInv, OpeStk.OpeStk_Pes AS aPes, OpeGpo.OpeGpo_Ins AS aInsGpo, OpeGpo.OpeGpo_Can AS aCanGpo FROM OpeStk INNER JOIN OpeGpo ON  OpeStk.OpeStk_Gpo =  OpeGpo.OpeGpo_Clave INNER JOIN OpeIns ON  OpeStk.OpeStk_Ins = OpeIns.OpeIns_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(13-1, 1).Insert(13-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 14, 1)!= "1") {
				// Step 14 adds two OpePrv columns and rebuilds vwPrv again with aPai and aNac
				// appended.
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Pai char(2)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Nac char(30)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwPrv";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwPrv AS SELECT OpePrv_Cve AS aCve, OpePrv_Rfc AS aRfc, OpePrv_Nom AS aNom, OpePrv_Dom AS aDom, OpePrv_Col AS aCol, OpePrv_Ciu AS aCiu, OpeCiu_Ciu AS aNci, OpePrv_Tel AS aTel, OpePrv_Fax AS aFax, OpePrv_Ema AS aEma, OpePrv_Fol AS aFol, OpePrv_Cur AS aCur, OpePrv_Gpo AS aGpo, OpePrv_Sel AS aSel, OpePrv_Tte AS aTte, OpePrv_Top AS aTop, OpePrv_Cta AS aCta, OpePrv_CtaNom AS aNoc, OpePrv_Ct2 AS aCt2, OpePrv_Ct2Nom AS aNo2, OpePrv_Cp AS aCp, OpePrv_Zon AS aZon, OpePrv_NomCom AS aNomCom, OpePrv_TabPre AS aTabPre, OpePrv_Dsc AS aDsc, OpePrv_Dia AS aDia, OpePrv_Cre AS aCre, OpePrv_Pai AS aPai, OpePrv_Nac AS aNac FROM OpePrv INNER JOIN OpeCiu ON OpePrv_Ciu = OpeCiu_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(14-1, 1).Insert(14-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 15, 1)!= "1") {
				// Step 15 touches OpeIva and OpeZon. It rebuilds the view over each table right
				// after that table's ALTER, so each CREATE VIEW finds the column it names.
				strVersion = "ALTER TABLE OpeIva ADD OpeIva_Diot char(1)";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwIva";
				Actualiza_BDOpe();
				// vwIva lists only three OpeIva columns: aCve, aPor and the new aDiot.
				strVersion = "CREATE VIEW vwIva AS SELECT OpeIva_Clave AS aCve, OpeIva_Por AS aPor, OpeIva_Diot AS aDiot FROM OpeIva";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeZon ADD OpeZon_Iva char(1)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwZon";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwZon AS SELECT OpeZon_Cve AS aCve, OpeZon_Des AS aDes, OpeZon_Cta AS aCta, OpeZon_Nom AS aNom, OpeZon_Iva AS aIva FROM OpeZon";
				Actualiza_BDOpe();
				strVector = strVector.Remove(15-1, 1).Insert(15-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 16, 1)!= "1") {
				// Step 16 only adds OpePrm_ForFac. No view in this method selects from OpePrm, so
				// nothing is rebuilt.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_ForFac char(3)";
				Actualiza_BDOpe();
				strVector = strVector.Remove(16-1, 1).Insert(16-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 17, 1)!= "1") {

				// OpeVta_Upc must exist before vwVta is rebuilt. vwVta in turn must be rebuilt
				// before vwVtaLocAlmTip, which groups by vwVta.aUpc.
				strVersion = "ALTER TABLE OpeVta ADD OpeVta_Upc char(1)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwVta";
				Actualiza_BDOpe();
				// vwVta derives two amounts: aNet is OpeVta_Imp minus OpeVta_Aju minus OpeVta_Iva,
				// and aCob is OpeVta_Imp minus OpeVta_Aju. For example, Imp 116.00, Aju 6.00 and
				// Iva 16.00 give aNet 94.00 and aCob 110.00. All seven joins are INNER, so a row
				// missing any of its OpePlu, OpeAlm, OpePos, OpeLoc, OpeRec, OpeTip or OpeIar
				// matches is left out.
				strVersion = "CREATE VIEW vwVta AS SELECT OpeVta.OpeVta_Cve AS aCve, OpeVta.OpeVta_Pos AS aPos, OpePos.OpePos_Des AS aDpo, OpeVta.OpeVta_Plu AS aPlu, OpePlu.OpePlu_Nom AS aDpl, OpeVta.OpeVta_Loc AS aLoc, OpeLoc.OpeLoc_Des AS aDlo, OpeVta.OpeVta_Alm AS aAlm, OpeAlm.OpeAlm_Desc AS aDal, OpeVta.OpeVta_Can AS aCan, OpeVta.OpeVta_Imp AS aImp, OpeVta.OpeVta_Cto AS aCto, OpeVta.OpeVta_Dif AS aDif, OpeVta.OpeVta_Por AS aPor, OpeRec.OpeRec_Tip AS aTip, OpeTip.OpeTip_Des AS aDti, OpeIar.OpeIar_Sta AS aSta, OpeVta.OpeVta_Rec AS aRec, OpeVta.OpeVta_Aju AS aAju, OpeVta.OpeVta_Iva AS aIva, OpeVta.OpeVta_Imp - OpeVta.OpeVta_Aju - OpeVta.OpeVta_Iva AS aNet, OpeVta.OpeVta_Imp - OpeVta.OpeVta_Aju AS aCob, OpeVta.OpeVta_CtoAju AS aCaj, OpeVta.OpeVta_Upc AS aUpc FROM OpeVta INNER JOIN OpePlu ON OpeVta.OpeVta_Plu = OpePlu.OpePlu_Plu INNER JOIN OpeAlm ON OpeVta.OpeVta_Alm = OpeAlm.OpeAlm_Clave INNER JOIN OpePos ON OpeVta.OpeVta_Pos = OpePos.OpePos_Cve INNER JOIN OpeLoc ON OpeVta.OpeVta_Loc = OpeLoc.OpeLoc_Cve INNER JOIN OpeRec ON OpeVta.OpeVta_Rec = OpeRec.OpeRec_Cve INNER JOIN OpeTip ON OpeRec.OpeRec_Tip = OpeTip.OpeTip_Cve INNER JOIN OpeIar ON OpeVta.OpeVta_Cve = OpeIar.OpeIar_Cve";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwVtaLocAlmTip";
				Actualiza_BDOpe();
				// Aggregates vwVta per aLoc, aAlm, aTip and aUpc. COUNT(DISTINCT aPlu) counts each
				// aPlu once per group, so three rows with aPlu 10, 10 and 12 give 2, while SUM
				// adds every row. aPmn is the constant 0.00.
				strVersion = "CREATE VIEW vwVtaLocAlmTip AS SELECT TOP 100 PERCENT vwVta.aLoc, vwVta.aDlo, vwVta.aAlm, vwVta.aDal, COUNT(DISTINCT vwVta.aPlu) AS aPlu, vwVta.aTip, vwVta.aDti, SUM(vwVta.aCan) AS aCan, SUM(vwVta.aImp) AS aImp, SUM(vwVta.aCto) AS aCto, SUM(vwVta.aDif) AS aDif, AVG(vwVta.aPor) AS aPor, OpeTip.OpeTip_Plu AS aMnu, 0.00 AS aPmn, SUM(vwVta.aAju) AS aAju, SUM(vwVta.aIva) AS aIva, SUM(vwVta.aNet) AS aNet, SUM(vwVta.aCob) AS aCob, SUM(vwVta.aCaj) AS aCaj, SUM(vwVta.aCto - vwVta.aCaj) AS aCti, vwVta.aUpc AS aUpc FROM vwVta INNER JOIN OpeTip ON vwVta.aTip = OpeTip.OpeTip_Cve GROUP BY vwVta.aTip, vwVta.aDti, OpeTip.OpeTip_Plu, vwVta.aLoc, vwVta.aDlo, vwVta.aAlm, vwVta.aDal, vwVta.aUpc ORDER BY vwVta.aLoc, vwVta.aTip";
				Actualiza_BDOpe();
				strVector = strVector.Remove(17-1, 1).Insert(17-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 18, 1)!= "1") {
				// Step 18 rebuilds vwIns with table-qualified names and appends aEmp and aUem.
				// This version no longer has the aNot column that the step 10 version took from
				// OpeTip_Des.
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Emp decimal (18,4)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Uem char(8)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwIns";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwIns AS SELECT OpeIns.OpeIns_Cve AS aCve, LEFT(OpeIns.OpeIns_Cve, 1) AS aTip, OpeIns.OpeIns_Des AS aDes, OpeIns.OpeIns_Pco AS aPco, OpeIns.OpeIns_Uco AS aUco, OpeIns.OpeIns_Pan AS aPan, OpeIns.OpeIns_Uan AS aUan, OpeIns.OpeIns_Fco AS aFco, OpeIns.OpeIns_Fec AS aFec, OpeIns.OpeIns_Prv AS aPrv, OpeIns.OpeIns_Upc AS aUpc, OpeIns.OpeIns_Gpo AS aGpo, OpeIns.OpeIns_Sel AS aSel, OpeIns.OpeIns_Img AS aImg, CAST('' AS Image) AS aJpg, LEFT(OpeIns.OpeIns_Cve, 1) AS aSup, OpeIns.OpeIns_Iva AS aIva, OpeIns.OpeIns_Spo AS aSpo, OpeIns.OpeIns_Vcr AS aVcr, OpeIns.OpeIns_Min AS aMin, OpeIns.OpeIns_Max AS aMax, OpeIns.OpeIns_Pve AS aPve, OpeIns.OpeIns_Pre AS aPre, OpeIns.OpeIns_Pes AS aPes, OpeIns.OpeIns_Pr4 AS aPr4, OpeIns.OpeIns_Pr5 AS aPr5, OpeIns.OpeIns_Pov AS aPov, OpeIns.OpeIns_Por AS aPor, OpeIns.OpeIns_Poe AS aPoe, OpeIns.OpeIns_Po4 AS aPo4, OpeIns.OpeIns_Po5 AS aPo5, OpeIns.OpeIns_Ped AS aPed, OpeIns.OpeIns_Cd0 AS aCd0, OpeIns.OpeIns_Pd1 AS aPd1, OpeIns.OpeIns_Pd2 AS aPd2, OpeIns.OpeIns_Pd3 AS aPd3, OpeIns.OpeIns_Pd4 AS aPd4, OpeIns.OpeIns_Pd5 AS aPd5, OpeIns.OpeIns_Tca AS aTca, OpeIns.OpeIns_Emp AS aEmp, OpeIns.OpeIns_Uem AS aUem FROM OpeIns INNER JOIN OpeTip ON OpeIns.OpeIns_Tip = OpeTip.OpeTip_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(18-1, 1).Insert(18-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 19, 1)!= "1") {
				// OpePrm_VecRep is char(250), and every OpePrm row is then filled with exactly 250
				// '0' characters, so each position of the string starts as '0'.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_VecRep char(250)";
				Actualiza_BDOpe();

				strVersion = "UPDATE OpePrm SET OpePrm_VecRep = " + PreparaStr(new string('0', 250));
				Actualiza_BDOpe();
				strVector = strVector.Remove(19-1, 1).Insert(19-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 20, 1)!= "1") {
				// OpeCua is dropped and created again with a new layout, so any rows it held
				// before this step are gone afterwards.
				strVersion = "DROP TABLE OpeCua";
				Actualiza_BDOpe();
				strVersion = "CREATE TABLE OpeCua (OpeCua_Cve char(11) NOT NULL, OpeCua_Pos char(2), OpeCua_Ins char(6), OpeCua_Loc char(1), OpeCua_Alm char(3), OpeCua_Can decimal (18,4), OpeCua_Imp decimal (18,4), PRIMARY KEY (OpeCua_Cve))";
				Actualiza_BDOpe();
				// OpeOco_Sfa is added here and first exposed by vwOco and vwMoc in step 21.
				strVersion = "ALTER TABLE OpeOco ADD OpeOco_Sfa char(1)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CtaFle char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NomFle char(100)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CtaOtr char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NomOtr char(100)";
				Actualiza_BDOpe();
				// The two selection strings are char(100). Every OpePrm row then gets 100 '0'
				// characters in each, the same fill pattern as OpePrm_VecRep.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_VecSelFac char(100)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_VecSelCom char(100)";
				Actualiza_BDOpe();
				strVersion = "UPDATE OpePrm SET OpePrm_VecSelFac = " + PreparaStr(new string('0', 100));
				Actualiza_BDOpe();
				strVersion = "UPDATE OpePrm SET OpePrm_VecSelCom = " + PreparaStr(new string('0', 100));
				Actualiza_BDOpe();
				strVector = strVector.Remove(20-1, 1).Insert(20-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 21, 1)!= "1") {
				// Step 21 changes no table; it only rebuilds vwOco and vwMoc to include OpeOco_Sfa
				// from step 20. In vwOco, aAno is characters 1 to 4 of OpeOco_Cve, aFac is
				// characters 5 to 10, and aConc is characters 5 to 10 of OpeOco_Conc. aSub and
				// aTot are the constant 0.00.
				strVersion = "DROP VIEW vwOco";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwOco AS SELECT OpeOco.OpeOco_Con AS aCon, OpeOco.OpeOco_Cve AS aCve, OpeOco.OpeOco_Fec AS aFec, OpeOco.OpeOco_Num AS aNum, OpePrv.OpePrv_Nom AS aNom, OpeOco.OpeOco_Tca AS aTca, OpeOco.OpeOco_Piv AS aPiv, OpeOco.OpeOco_Iva AS aIva, OpeOco.OpeOco_Mon AS aMon, OpeOco.OpeOco_Tiv AS aTiv, 0.00 AS aSub, 0.00 AS aTot, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, SUBSTRING(OpeOco.OpeOco_Cve, 1, 4) AS aAno, SUBSTRING(OpeOco.OpeOco_Cve, 5, 6) AS aFac, OpeOco.OpeOco_Sta AS aSta, SUBSTRING(OpeOco.OpeOco_Conc, 5, 6) AS aConc, OpeOco.OpeOco_FecConc AS aFConc, OpeOco.OpeOco_Sfa AS aSfa FROM   OpePrv INNER JOIN OpeOco ON OpePrv.OpePrv_Cve = OpeOco.OpeOco_Num";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwMoc";
				Actualiza_BDOpe();
				// The nested join (OpeCiu INNER JOIN OpePrv ... ON OpeOco.OpeOco_Num =
				// OpePrv.OpePrv_Cve) ties each OpeMoc row to its OpeOco, that row's OpePrv, and
				// that OpePrv's OpeCiu. A row lacking any of these matches is excluded. aExt is
				// OpeMoc_Can times OpeMoc_Uni.
				strVersion = "CREATE VIEW vwMoc AS SELECT OpeMoc.OpeMoc_Con AS aCon, OpeMoc.OpeMoc_Cve AS aCve, OpeMoc.OpeMoc_Ins AS aIns, OpeIns.OpeIns_Des AS aDes, OpeMoc.OpeMoc_Can AS aCan, OpeMoc.OpeMoc_Sur AS aSur, OpeIns.OpeIns_Uco AS aUco, OpeMoc.OpeMoc_Uni AS aUni, OpeMoc.OpeMoc_Can * OpeMoc.OpeMoc_Uni AS aExt, OpeIns.OpeIns_Iva AS aTiv, OpeMoc.OpeMoc_Iva AS aIva, OpeOco.OpeOco_Num AS aNum, OpePrv.OpePrv_Rfc AS aRfc, OpePrv.OpePrv_Nom AS aNom, OpePrv.OpePrv_Dom AS aDom, OpePrv.OpePrv_Col AS aCol, OpeCiu.OpeCiu_Ciu AS aCiu, OpePrv.OpePrv_Cp AS aCp, OpePrv.OpePrv_Fol AS aFol, OpePrv.OpePrv_Cur AS aCur, OpeIns.OpeIns_Gpo AS aGpo, OpeIns.OpeIns_Sel AS aSel, OpeIns.OpeIns_Tip AS aTii, OpeOco.OpeOco_Fec AS aFec, OpeOco.OpeOco_Tca AS aTca, OpeOco.OpeOco_Mon AS aMon, SUBSTRING(OpeOco.OpeOco_Cve, 1, 4) AS aAno, SUBSTRING(OpeOco.OpeOco_Cve, 5, 6) AS aOco, OpeOco.OpeOco_Sta AS aSta, SUBSTRING(OpeOco.OpeOco_Conc, 5, 6) AS aConc, OpeOco.OpeOco_FecConc AS aFecConc, OpeOco.OpeOco_Sfa AS aSfa FROM    OpeMoc INNER JOIN OpeIns ON OpeMoc.OpeMoc_Ins = OpeIns.OpeIns_Cve INNER JOIN OpeOco ON OpeMoc.OpeMoc_Cve = OpeOco.OpeOco_Cve INNER JOIN OpeCiu INNER JOIN OpePrv ON OpeCiu.OpeCiu_Cve = OpePrv.OpePrv_Ciu ON OpeOco.OpeOco_Num = OpePrv.OpePrv_Cve ";
				Actualiza_BDOpe();
				strVector = strVector.Remove(21-1, 1).Insert(21-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			// Steps 22, 23, 27 and 31 to 37 return to the '== "0"' test. They run only where their
			// position holds '0'; a position holding any other character, or lying past the end of
			// strVector, is skipped and left unmarked.
			if (Strings.Mid(strVector, 22, 1)== "0") {
				// OpeAci and OpeAcc share the same four-column layout keyed by a three-character
				// code. Their views add aTot as the constant 0.00.
				strVersion = "CREATE TABLE OpeAci (OpeAci_Clave char(3) NOT NULL, OpeAci_Desc char(80), OpeAci_Cta char(19), OpeAci_Nom char(100), PRIMARY KEY (OpeAci_Clave))";
				Actualiza_BDOpe();
				strVersion = "CREATE TABLE OpeAcc (OpeAcc_Clave char(3) NOT NULL, OpeAcc_Desc char(80), OpeAcc_Cta char(19), OpeAcc_Nom char(100), PRIMARY KEY (OpeAcc_Clave))";
				Actualiza_BDOpe();
				strVersion = "CREATE TABLE OpeTrc (OpeTrc_Clave char(6) NOT NULL, OpeTrc_Zon char(3), OpeTrc_Sel char(3), OpeTrc_Cta char(19), OpeTrc_Nom char(100), OpeTrc_Imp decimal (18,4), OpeTrc_Ct2 char(19), OpeTrc_Nc2 char(100), PRIMARY KEY (OpeTrc_Clave))";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAci AS SELECT OpeAci_Clave AS aCve, OpeAci_Desc AS aDes, OpeAci_Cta AS aCta, OpeAci_Nom AS aNom, 0.00 AS aTot FROM OpeAci";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAcc AS SELECT OpeAcc_Clave AS aCve, OpeAcc_Desc AS aDes, OpeAcc_Cta AS aCta, OpeAcc_Nom AS aNom, 0.00 AS aTot FROM OpeAcc";
				Actualiza_BDOpe();
				// OpeIns_Aci and OpeIns_Acc are each added and then filled with 100 '0' characters
				// in every OpeIns row. Each ALTER comes before its UPDATE so the column exists
				// when the UPDATE is sent.
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Aci char(100)";
				Actualiza_BDOpe();
				strVersion = "UPDATE OpeIns SET OpeIns_Aci = " + PreparaStr(new string('0', 100));
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Acc char(100)";
				Actualiza_BDOpe();
				strVersion = "UPDATE OpeIns SET OpeIns_Acc = " + PreparaStr(new string('0', 100));
				Actualiza_BDOpe();
				strVector = strVector.Remove(22-1, 1).Insert(22-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 23, 1)== "0") {
				// Step 23 is the largest. It creates OpeFeFol and its view, adds OpeDoc, OpePrm,
				// OpeCli, OpePrv and OpeCiu columns, rebuilds the views over those tables, and
				// creates OpeOtr, OpeAgr, OpeEnv, OpeAdj and OpeSvr. Its flag is set only after
				// all of these calls.
				strVersion = "CREATE TABLE OpeFeFol (OpeFeFol_Ini int NOT NULL, OpeFeFol_Fin int, OpeFeFol_Can int, OpeFeFol_Ser char(10), OpeFeFol_Apr char(14), OpeFeFol_Ano char(4), PRIMARY KEY (OpeFeFol_Ini))";
				Actualiza_BDOpe();

				strVersion = "CREATE VIEW vwFeFol AS SELECT OpeFeFol_Ini AS aIni, OpeFeFol_Fin AS aFin, OpeFeFol_Can AS aCan, OpeFeFol_Ser AS aSer, OpeFeFol_Apr AS aApr, OpeFeFol_Ano AS aAno FROM OpeFeFol";
				Actualiza_BDOpe();
				// vwDoc, vwMov and vwInfMesFe read the OpeDoc_Fe columns added here later in this
				// step, so these ALTERs must come before those CREATE VIEW statements.
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FePed text";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeFei text";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeAdu text";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeCadOri text";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeSelDig text";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeFec char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeNumCer char(20)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeNumApr char(14)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeAnoApr char(4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeSer char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeImp decimal (18,2)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeSta char(1)";
				Actualiza_BDOpe();

				// OpeDoc_FeCanc is a datetime. vwInfMesFe derives aMesCanc from it with MONTH,
				// which gives NULL for rows where the column is NULL.
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FeCanc datetime";
				Actualiza_BDOpe();



				// OpePrm gains a long run of nullable columns here. None of them receives a value
				// except the four OpePrm_Iva columns set below.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeSer char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeRutSel char(100)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeSelPsw char(50)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeRutCer char(100)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeNumCer char(20)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeCadCer char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeNumApr char(14)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_FeAnoApr char(4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Num char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Cp char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Mun char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CveCiu char(3)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_SvrSmtp char(40)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CveSmtp char(1)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_SegSmtp char(1)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_PtoSmtp char(5)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_DeEmi char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_PswEmi char(20)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_AsuEmi char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_MsgEmi text";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Copia char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Iva0 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Iva1 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Iva2 decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Iva3 decimal (18,4)";
				Actualiza_BDOpe();
				// Unlike the other fills in this method, this UPDATE is limited by WHERE
				// OpePrm_Cve equal to "0001" (passed through PreparaStr). Only the row with that
				// key gets these four values, and if no such row exists nothing changes. The
				// numbers are sent as strings, and the server converts them into the decimal(18,4)
				// columns.
				strVersion = "UPDATE OpePrm SET OpePrm_Iva0 = " + PreparaStr("16") + " ,OpePrm_Iva1 = " + PreparaStr("11") + " ,OpePrm_Iva2 = " + PreparaStr("0") + " ,OpePrm_Iva3 = " + PreparaStr("0") + " WHERE OpePrm_Cve = " + PreparaStr("0001");
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_Num char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_Mun char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_CC char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_CC char(80)";
				Actualiza_BDOpe();
				// OpeCiu_Pai must exist before vwCiu and vwCli are rebuilt later in this step,
				// since both select it.
				strVersion = "ALTER TABLE OpeCiu ADD OpeCiu_Pai char(80)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwCiu";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCiu AS SELECT OpeCiu_Cve AS aCve, OpeCiu_Ciu AS aCiu, OpeCiu_Edo AS aEdo, OpeCiu_Pai AS aPai FROM OpeCiu ";
				Actualiza_BDOpe();

				// vwDoc keeps an INNER JOIN only to OpeAlm on OpeDoc_Alo. OpeAge and OpePrv are
				// LEFT OUTER joined, so a document with no OpeAge or OpePrv match still appears,
				// with NULLs in those columns.
				strVersion = "DROP VIEW vwDoc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwDoc AS SELECT OpeDoc.OpeDoc_Cve AS aCve, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Dsc AS aDsc, OpeDoc.OpeDoc_Tca AS aTca, OpeDoc.OpeDoc_Ies AS aIes, OpeDoc.OpeDoc_Iva AS aIva, OpeDoc.OpeDoc_Mon AS aMon, OpeDoc.OpeDoc_Ped AS aPed, OpeDoc.OpeDoc_Fei AS aFei, OpeDoc.OpeDoc_Adu AS aAdu, 0.00 AS aSub, 0.00 AS aTot, OpeDoc.OpeDoc_Tiv AS aTiv, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, OpeDoc.OpeDoc_Pol AS aPol, OpePrv.OpePrv_Cta AS aCta, OpePrv.OpePrv_CtaNom AS aNoc, OpeDoc.OpeDoc_Hoj AS aHoj, OpeDoc.OpeDoc_Ord AS aOrd, OpeDoc.OpeDoc_Age AS aAge, OpeDoc.OpeDoc_Cc AS aCc, OpeAge.OpeAge_Nom AS aNag, OpeAlm.OpeAlm_Desc AS aNalm, OpeDoc.OpeDoc_FePed AS aFePed, OpeDoc.OpeDoc_FeFei AS aFeFei, OpeDoc.OpeDoc_FeAdu AS aFeAdu, OpeDoc.OpeDoc_FeCadOri AS aCadOri, OpeDoc.OpeDoc_FeSelDig AS aSelDig, OpeDoc.OpeDoc_FeFec AS aFeFec, OpeDoc.OpeDoc_FeNumCer AS aFeNumCer, OpeDoc.OpeDoc_FeNumApr AS aFeNumApr, OpeDoc.OpeDoc_FeAnoApr AS aFeAnoApr, OpeDoc.OpeDoc_FeSer AS aFeSer, OpeDoc.OpeDoc_FeImp AS aFeImp, OpeDoc.OpeDoc_FeSta AS aFeSta, OpeDoc.OpeDoc_FeCanc AS aFeCanc FROM OpeDoc INNER JOIN OpeAlm ON OpeDoc.OpeDoc_Alo = OpeAlm.OpeAlm_Clave LEFT OUTER JOIN OpeAge ON OpeDoc.OpeDoc_Age = OpeAge.OpeAge_Cve LEFT OUTER JOIN OpePrv ON OpeDoc.OpeDoc_Num = OpePrv.OpePrv_Cve";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwMov";
				Actualiza_BDOpe();
				// vwMov nests outer joins so that every OpeMov row is listed, with NULLs wherever
				// OpeIns, OpePed, OpeDoc, OpeCc, OpePrv or OpeCiu has no match. aExt is OpeMov_Can
				// times OpeMov_Uni and aExc is OpeMov_Can times OpeMov_Cto, so Can 4, Uni 2.50 and
				// Cto 1.75 give 10.00 and 7.00. aMes is MONTH of OpeDoc_Fec.
				strVersion = "CREATE VIEW vwMov AS SELECT OpeMov.OpeMov_Con AS aCon, OpeMov.OpeMov_Cve AS aCve, OpeMov.OpeMov_Ins AS aIns, OpeIns.OpeIns_Des AS aDes, OpeMov.OpeMov_Can AS aCan, OpeIns.OpeIns_Uco AS aUco, OpeMov.OpeMov_Uni AS aUni, OpeMov.OpeMov_Cto AS aCto, OpeMov.OpeMov_Can * OpeMov.OpeMov_Uni AS aExt, OpeMov.OpeMov_Can * OpeMov.OpeMov_Cto AS aExc, OpeIns.OpeIns_Iva AS aTiv, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Tca AS aTca, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeMov.OpeMov_Iva AS aIva, OpePrv.OpePrv_Rfc AS aRfc, OpePrv.OpePrv_Dom AS aDom, OpePrv.OpePrv_Col AS aCol, OpeCiu.OpeCiu_Ciu AS aCiu, OpePrv.OpePrv_Cp AS aCp, OpePrv.OpePrv_Fol AS aFol, OpePrv.OpePrv_Cur AS aCur, OpeDoc.OpeDoc_Mon AS aMon, OpeIns.OpeIns_Gpo AS aGpo, OpeIns.OpeIns_Sel AS aSel, MONTH(OpeDoc.OpeDoc_Fec) AS aMes, OpeIns.OpeIns_Tip AS aTii, OpeIns.OpeIns_Pco AS aPco, OpeMov.OpeMov_Pes AS aPes, 0.0000 AS aPun, OpeDoc.OpeDoc_Hoj AS aHoj, OpeDoc.OpeDoc_Ord AS aOrd, OpeDoc.OpeDoc_Age AS aAge, OpeCc.OpeCc_Nom AS aCc, OpeDoc.OpeDoc_Ped AS aDPed, OpeDoc.OpeDoc_Fei AS aDFei, OpeDoc.OpeDoc_Adu AS aDAdu, OpeIns.OpeIns_Ped AS aIPed, OpePed.OpePed_Fec AS aIFec, OpePed.OpePed_Adu AS aIAdu, OpeMov.OpeMov_Txt AS aTxt, OpeDoc.OpeDoc_FeCadOri AS aCadOri, OpeDoc.OpeDoc_FeSelDig AS aSelDig, OpeDoc.OpeDoc_FeFec AS aFeFec, OpeDoc.OpeDoc_FeNumCer AS aFeNumCer, OpeDoc.OpeDoc_FeNumApr AS aFeNumApr, OpeDoc.OpeDoc_FeAnoApr AS aFeAnoApr FROM OpeCiu RIGHT OUTER JOIN OpeMov LEFT OUTER JOIN OpeIns ON OpeMov.OpeMov_Ins = OpeIns.OpeIns_Cve LEFT OUTER JOIN OpePed ON OpeIns.OpeIns_Ped = OpePed.OpePed_Ped LEFT OUTER JOIN OpeCc RIGHT OUTER JOIN OpeDoc ON OpeCc.OpeCc_Cve = OpeDoc.OpeDoc_Cc ON OpeMov.OpeMov_Cve = OpeDoc.OpeDoc_Cve LEFT OUTER JOIN OpePrv ON OpeDoc.OpeDoc_Num = OpePrv.OpePrv_Cve ON OpeCiu.OpeCiu_Cve = OpePrv.OpePrv_Ciu";
				Actualiza_BDOpe();
				// vwInfMesFe is created without a DROP, so it is new in this step. aTot adds
				// OpeDoc_FeImp and OpeDoc_Iva, so 100.00 and 16.00 give 116.00, and aIet is the
				// literal 'I' on every row. The INNER JOIN keeps only documents whose OpeDoc_Num
				// matches an OpeCli_Cve.
				strVersion = "CREATE VIEW vwInfMesFe AS SELECT OpeDoc.OpeDoc_Num AS aCli, OpeCli.OpeCli_Rfc AS aRfc, OpeCli.OpeCli_Nom AS aNom, OpeDoc.OpeDoc_FeSer AS aSer, OpeDoc.OpeDoc_Fac AS aFol, OpeDoc.OpeDoc_Fec AS aFecDoc, OpeDoc.OpeDoc_FeNumCer AS aNumCer, OpeDoc.OpeDoc_FeNumApr AS aNumApr, OpeDoc.OpeDoc_FeAnoApr AS aAnoApr, OpeDoc.OpeDoc_FeFec AS aFecExp, OpeDoc.OpeDoc_FeImp AS aImp, OpeDoc.OpeDoc_Iva AS aIva, OpeDoc.OpeDoc_FeImp + OpeDoc.OpeDoc_Iva AS aTot, OpeDoc.OpeDoc_FeSta AS aSta, 'I' AS aIet, OpeDoc.OpeDoc_FePed AS aPedImp, OpeDoc.OpeDoc_FeFei AS aFecImp, OpeDoc.OpeDoc_FeAdu AS aAduImp, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_FeCanc AS aFecCanc, MONTH(OpeDoc.OpeDoc_FeCanc) AS aMesCanc FROM OpeDoc INNER JOIN OpeCli ON OpeDoc.OpeDoc_Num = OpeCli.OpeCli_Cve";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwCli";
				Actualiza_BDOpe();
				// This vwCli switches to table-qualified names. It adds aEdo and aPai from OpeCiu,
				// plus aNum, aMun and aCC from the OpeCli columns added above.
				strVersion = "CREATE VIEW vwCli AS SELECT OpeCli.OpeCli_Cve AS aCve, OpeCli.OpeCli_Rfc AS aRfc, OpeCli.OpeCli_Nom AS aNom, OpeCli.OpeCli_Dom AS aDom, OpeCli.OpeCli_Col AS aCol, OpeCli.OpeCli_Ciu AS aCiu, OpeCiu.OpeCiu_Ciu AS aNoc, OpeCiu.OpeCiu_Edo AS aEdo, OpeCiu.OpeCiu_Pai AS aPai, OpeCli.OpeCli_Cp AS aCp, OpeCli.OpeCli_Tel AS aTel, OpeCli.OpeCli_Fax AS aFax, OpeCli.OpeCli_Ema AS aEma, OpeCli.OpeCli_Fol AS aFol, OpeCli.OpeCli_Cur AS aCur, OpeCli.OpeCli_Gpo AS aGpo, OpeCli.OpeCli_Sel AS aSel, OpeCli.OpeCli_Tte AS aTte, OpeCli.OpeCli_Top AS aTop, OpeCli.OpeCli_Cta AS aCta, OpeCli.OpeCli_CtaNom AS aCtaNom, OpeCli.OpeCli_Ct2 AS aCt2, OpeCli.OpeCli_Ct2Nom AS aCt2Nom, OpeCli.OpeCli_TabPre AS aTabPre, OpeCli.OpeCli_Dsc AS aDsc, OpeCli.OpeCli_Dia AS aDia, OpeCli.OpeCli_Cre AS aCre, OpeCli.OpeCli_Zon AS aZon, OpeCli.OpeCli_NomCom AS aNomCom, OpeCli.OpeCli_Num AS aNum, OpeCli.OpeCli_Mun AS aMun, OpeCli.OpeCli_CC AS aCC FROM OpeCli INNER JOIN OpeCiu ON OpeCli.OpeCli_Ciu = OpeCiu.OpeCiu_Cve";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwPrv";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwPrv AS SELECT OpePrv.OpePrv_Cve AS aCve, OpePrv.OpePrv_Rfc AS aRfc, OpePrv.OpePrv_Nom AS aNom, OpePrv.OpePrv_Dom AS aDom, OpePrv.OpePrv_Col AS aCol, OpePrv.OpePrv_Ciu AS aCiu, OpeCiu.OpeCiu_Ciu AS aNci, OpePrv.OpePrv_Tel AS aTel, OpePrv.OpePrv_Fax AS aFax, OpePrv.OpePrv_Ema AS aEma, OpePrv.OpePrv_Fol AS aFol, OpePrv.OpePrv_Cur AS aCur, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, OpePrv.OpePrv_Tte AS aTte, OpePrv.OpePrv_Top AS aTop, OpePrv.OpePrv_Cta AS aCta, OpePrv.OpePrv_CtaNom AS aNoc, OpePrv.OpePrv_Ct2 AS aCt2, OpePrv.OpePrv_Ct2Nom AS aNo2, OpePrv.OpePrv_Cp AS aCp, OpePrv.OpePrv_Zon AS aZon, OpePrv.OpePrv_NomCom AS aNomCom, OpePrv.OpePrv_TabPre AS aTabPre, OpePrv.OpePrv_Dsc AS aDsc, OpePrv.OpePrv_Dia AS aDia, OpePrv.OpePrv_Cre AS aCre, OpePrv.OpePrv_Pai AS aPai, OpePrv.OpePrv_Nac AS aNac, OpePrv.OpePrv_CC AS aCC FROM OpePrv INNER JOIN OpeCiu ON OpePrv.OpePrv_Ciu = OpeCiu.OpeCiu_Cve";
				Actualiza_BDOpe();

				// OpeOtr keys on a five-character OpeOtr_Cve. It stores OpeOtr_Gpo and OpeOtr_Zon
				// as three-character codes, the same widths as the other Gpo and Zon columns in
				// this method.
				strVersion = "CREATE TABLE OpeOtr (OpeOtr_Cve char(5) NOT NULL, OpeOtr_Rfc char(20), OpeOtr_Nom char(80), OpeOtr_NomCom char(80), OpeOtr_Ema char(80), OpeOtr_CC char(80), OpeOtr_Gpo char(3), OpeOtr_Zon char(3) PRIMARY KEY (OpeOtr_Cve))";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwOtr AS SELECT OpeOtr_Cve AS aCve, OpeOtr_Rfc AS aRfc, OpeOtr_Nom AS aNom, OpeOtr_NomCom AS aNomCom, OpeOtr_Ema AS aEma, OpeOtr_CC AS aCC, OpeOtr_Gpo AS aGpo, OpeOtr_Zon AS aZon FROM OpeOtr ";
				Actualiza_BDOpe();
				// OpeAgr, OpeEnv and OpeAdj use an IDENTITY int as their primary key. The server
				// numbers new rows itself, and an insert may not supply the Con column unless
				// IDENTITY_INSERT is switched on.
				strVersion = "CREATE TABLE OpeAgr (OpeAgr_Con int PRIMARY KEY IDENTITY, OpeAgr_Gpo char(3), OpeAgr_Tip char(1), OpeAgr_Cve char(5), OpeAgr_Nom char(80), OpeAgr_Ema char(80))";
				Actualiza_BDOpe();
				// vwAgr INNER JOINs OpeGpo, so a row whose OpeAgr_Gpo has no OpeGpo_Clave match is
				// not listed.
				strVersion = "CREATE VIEW vwAgr AS SELECT OpeAgr.OpeAgr_Con AS aCon, OpeAgr.OpeAgr_Gpo AS aGpo, OpeAgr.OpeAgr_Tip AS aTip, OpeAgr.OpeAgr_Cve AS aCve, OpeAgr.OpeAgr_Nom AS aNom, OpeAgr.OpeAgr_Ema AS aEma, OpeGpo.OpeGpo_Desc AS aDes FROM OpeAgr INNER JOIN OpeGpo ON OpeAgr.OpeAgr_Gpo = OpeGpo.OpeGpo_Clave";
				Actualiza_BDOpe();
				strVersion = "CREATE TABLE OpeEnv (OpeEnv_Con int PRIMARY KEY IDENTITY, OpeEnv_Fec datetime, OpeEnv_Tip char(1), OpeEnv_Cve char(5), OpeEnv_Nom char(80), OpeEnv_Ema char(80), OpeEnv_Asu char(80), OpeEnv_Msg text)";
				Actualiza_BDOpe();
				// vwEnv leaves out OpeEnv_Con, so the identity value cannot be read through this
				// view.
				strVersion = "CREATE VIEW vwEnv AS SELECT OpeEnv_Fec AS aFec, OpeEnv_Tip AS aTip, OpeEnv_Cve AS aCve, OpeEnv_Nom AS aNom, OpeEnv_Ema AS aEma, OpeEnv_Asu AS aAsu, OpeEnv_Msg AS aMsg FROM OpeEnv";
				Actualiza_BDOpe();
				strVersion = "CREATE TABLE OpeAdj (OpeAdj_Con int PRIMARY KEY IDENTITY, OpeAdj_Rut char(250)) ";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAdj AS SELECT OpeAdj_Con AS aCon, OpeAdj_Rut AS aRut FROM OpeAdj";
				Actualiza_BDOpe();
				// OpeZon_Ema joins the OpeZon columns added in steps 9 and 15, and vwZon is
				// rebuilt again to list it after aIva.
				strVersion = "ALTER TABLE OpeZon ADD OpeZon_Ema char(80)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwZon";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwZon AS SELECT OpeZon_Cve AS aCve, OpeZon_Des AS aDes, OpeZon_Cta AS aCta, OpeZon_Nom AS aNom, OpeZon_Iva AS aIva, OpeZon_Ema AS aEma FROM OpeZon";
				Actualiza_BDOpe();

				// OpeSvr has a single char(80) column that is also its primary key, so each value
				// can be stored only once.
				strVersion = "CREATE TABLE OpeSvr (OpeSvr_Nom char(80) NOT NULL, PRIMARY KEY (OpeSvr_Nom))";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_CtaCntCom char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_CtaCntVta char(19)";
				Actualiza_BDOpe();
				strVector = strVector.Remove(23-1, 1).Insert(23-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 24, 1)!= "1") {
				// Step 24 adds OpeAlm_Scv and OpeGpo_Scv and rebuilds vwAlm and vwGpo around them.
				// It also creates vwIfiCif, which is new.
				strVersion = "ALTER TABLE OpeAlm ADD OpeAlm_Scv char(1)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwAlm";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAlm AS SELECT OpeAlm_Clave AS aCve, OpeAlm_Desc AS aDes, OpeAlm_Cta AS aCta, OpeAlm_Nom AS aNom, OpeAlm_Scv AS aScv FROM OpeAlm";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeGpo ADD OpeGpo_Scv char(1)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwGpo";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwGpo AS SELECT OpeGpo_Clave AS aCve, OpeGpo_Desc AS aDes, OpeGpo_Ins AS aIns, OpeGpo_Can AS aCan, OpeGpo_Scv AS aScv FROM OpeGpo";
				Actualiza_BDOpe();
				// vwIfiCif pairs OpeIfi and OpeCif rows with the same Cve. For each of the
				// thirteen positions 00 to 12 it shows both values and their product, so OpeIfi_03
				// of 4 and OpeCif_03 of 2.5 give aE03 10. All four joins are INNER, so a row needs
				// matches in OpeCif, OpeAlm, OpeIns and, through OpeIns_Gpo, OpeGpo.
				strVersion = "CREATE VIEW vwIfiCif AS SELECT OpeIfi.OpeIfi_Cve AS aCve, OpeIfi.OpeIfi_00 AS aC00, OpeCif.OpeCif_00 AS aI00, OpeIfi.OpeIfi_00 * OpeCif.OpeCif_00 AS aE00, OpeIfi.OpeIfi_01 AS aC01, OpeCif.OpeCif_01 AS aI01, OpeIfi.OpeIfi_01 * OpeCif.OpeCif_01 AS aE01, OpeIfi.OpeIfi_02 AS aC02, OpeCif.OpeCif_02 AS aI02, OpeIfi.OpeIfi_02 * OpeCif.OpeCif_02 AS aE02, OpeIfi.OpeIfi_03 AS aC03, OpeCif.OpeCif_03 AS aI03, OpeIfi.OpeIfi_03 * OpeCif.OpeCif_03 AS aE03, OpeIfi.OpeIfi_04 AS aC04, OpeCif.OpeCif_04 AS aI04, OpeIfi.OpeIfi_04 * OpeCif.OpeCif_04 AS aE04, OpeIfi.OpeIfi_05 AS aC05, OpeCif.OpeCif_05 AS aI05, OpeIfi.OpeIfi_05 * OpeCif.OpeCif_05 AS aE05, OpeIfi.OpeIfi_06 AS aC06, OpeCif.OpeCif_06 AS aI06, OpeIfi.OpeIfi_06 * OpeCif.OpeCif_06 AS aE06, OpeIfi.OpeIfi_07 AS aC07, OpeCif.OpeCif_07 AS aI07, OpeIfi.OpeIfi_07 * OpeCif.OpeCif_07 AS aE07, OpeIfi.OpeIfi_08 AS aC08, OpeCif.OpeCif_08 AS aI08, OpeIfi.OpeIfi_08 * OpeCif.OpeCif_08 AS aE08, OpeIfi.OpeIfi_09 AS aC09, OpeCif.OpeCif_09 AS aI09, OpeIfi.OpeIfi_09 * OpeCif.OpeCif_09 AS aE09, OpeIfi.OpeIfi_10 AS aC10, OpeCif.OpeCif_10 AS aI10, OpeIfi.OpeIfi_10 * OpeCif.OpeCif_10 AS aE10, OpeIfi.OpeIfi_11 AS aC11, OpeCif.OpeCif_11 AS aI11, OpeIfi.OpeIfi_11 * OpeCif.OpeCif_11 AS aE11, OpeIfi.OpeIfi_12 AS aC12, OpeCif.OpeCif_12 AS aI12, OpeIfi.OpeIfi_12 * OpeCif.OpeCif_12 AS aE12, OpeIfi.OpeIfi_Alm AS aAlm, OpeAlm.OpeAlm_Desc AS aNomAlm, OpeIfi.OpeIfi_Ins AS aIns, OpeIns.OpeIns_Des AS aNomIns, OpeIns.OpeIns_Uco AS aUni, OpeIns.OpeIns_Gpo AS aGpo, OpeGpo.OpeGpo_Desc AS aNomGpo FROM OpeIfi INNER JOIN OpeCif ON OpeIfi.OpeIfi_Cve = OpeCif.OpeCif_Cve INNER JOIN OpeAlm ON OpeIfi.OpeIfi_Alm = OpeAlm.OpeAlm_Clave INNER JOIN OpeIns ON OpeIfi.OpeIfi_Ins = OpeIns.OpeIns_Cve INNER JOIN OpeGpo ON OpeIns.OpeIns_Gpo = OpeGpo.OpeGpo_Clave";
				Actualiza_BDOpe();
				strVector = strVector.Remove(24-1, 1).Insert(24-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 25, 1)!= "1") {
				// Step 25 adds OpePrm and OpeDoc columns and rebuilds vwDoc and vwMov to expose
				// the new OpeDoc ones. It also creates the OpeCbc, OpeCbd and OpeCbx tables with
				// their views.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Pac int";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Usuario char(100)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Password char(100)";
				Actualiza_BDOpe();

				// OpeDoc_Uuid is char(36) and OpeDoc_Qrc is char(95), so the server pads shorter
				// values with spaces to those widths.
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_Uuid char(36)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FecCert char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_Qrc char(95)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_CadOriCerSat text";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_SelloSat text";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_CertSat char(20)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwDoc";
				Actualiza_BDOpe();
				// Each rebuild of vwDoc repeats the whole column list. This one appends the six
				// columns just added, so the ALTERs above must run first.
				strVersion = "CREATE VIEW vwDoc AS SELECT OpeDoc.OpeDoc_Cve AS aCve, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Dsc AS aDsc, OpeDoc.OpeDoc_Tca AS aTca, OpeDoc.OpeDoc_Ies AS aIes, OpeDoc.OpeDoc_Iva AS aIva, OpeDoc.OpeDoc_Mon AS aMon, OpeDoc.OpeDoc_Ped AS aPed, OpeDoc.OpeDoc_Fei AS aFei, OpeDoc.OpeDoc_Adu AS aAdu, 0.00 AS aSub, 0.00 AS aTot, OpeDoc.OpeDoc_Tiv AS aTiv, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, OpeDoc.OpeDoc_Pol AS aPol, OpePrv.OpePrv_Cta AS aCta, OpePrv.OpePrv_CtaNom AS aNoc, OpeDoc.OpeDoc_Hoj AS aHoj, OpeDoc.OpeDoc_Ord AS aOrd, OpeDoc.OpeDoc_Age AS aAge, OpeDoc.OpeDoc_Cc AS aCc, OpeAge.OpeAge_Nom AS aNag, OpeAlm.OpeAlm_Desc AS aNalm, OpeDoc.OpeDoc_FePed AS aFePed, OpeDoc.OpeDoc_FeFei AS aFeFei, OpeDoc.OpeDoc_FeAdu AS aFeAdu, OpeDoc.OpeDoc_FeCadOri AS aCadOri, OpeDoc.OpeDoc_FeSelDig AS aSelDig, OpeDoc.OpeDoc_FeFec AS aFeFec, OpeDoc.OpeDoc_FeNumCer AS aFeNumCer, OpeDoc.OpeDoc_FeNumApr AS aFeNumApr, OpeDoc.OpeDoc_FeAnoApr AS aFeAnoApr, OpeDoc.OpeDoc_FeSer AS aFeSer, OpeDoc.OpeDoc_FeImp AS aFeImp, OpeDoc.OpeDoc_FeSta AS aFeSta, OpeDoc.OpeDoc_FeCanc AS aFeCanc, OpeDoc.OpeDoc_Uuid AS aUuid, OpeDoc.OpeDoc_FecCert AS aFecCert, OpeDoc.OpeDoc_Qrc AS aQrc, OpeDoc.OpeDoc_CadOriCerSat AS aCadOriCerSat, OpeDoc.OpeDoc_SelloSat AS aSelloSat, OpeDoc.OpeDoc_CertSat AS aCertSat FROM  OpeDoc INNER JOIN OpeAlm ON OpeDoc.OpeDoc_Alo = OpeAlm.OpeAlm_Clave LEFT OUTER JOIN OpeAge ON OpeDoc.OpeDoc_Age = OpeAge.OpeAge_Cve LEFT OUTER JOIN OpePrv ON OpeDoc.OpeDoc_Num = OpePrv.OpePrv_Cve";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwMov";
				Actualiza_BDOpe();
				// vwMov gains aJpg as an empty image value, plus the six new OpeDoc columns. The
				// join structure is unchanged, so every OpeMov row is still listed.
				strVersion = "CREATE VIEW vwMov AS SELECT OpeMov.OpeMov_Con AS aCon, OpeMov.OpeMov_Cve AS aCve, OpeMov.OpeMov_Ins AS aIns, OpeIns.OpeIns_Des AS aDes, OpeMov.OpeMov_Can AS aCan, OpeIns.OpeIns_Uco AS aUco, OpeMov.OpeMov_Uni AS aUni, OpeMov.OpeMov_Cto AS aCto, OpeMov.OpeMov_Can * OpeMov.OpeMov_Uni AS aExt, OpeMov.OpeMov_Can * OpeMov.OpeMov_Cto AS aExc, OpeIns.OpeIns_Iva AS aTiv, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Tca AS aTca, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeMov.OpeMov_Iva AS aIva, OpePrv.OpePrv_Rfc AS aRfc, OpePrv.OpePrv_Dom AS aDom, OpePrv.OpePrv_Col AS aCol, OpeCiu.OpeCiu_Ciu AS aCiu, OpePrv.OpePrv_Cp AS aCp, OpePrv.OpePrv_Fol AS aFol, OpePrv.OpePrv_Cur AS aCur, OpeDoc.OpeDoc_Mon AS aMon, OpeIns.OpeIns_Gpo AS aGpo, OpeIns.OpeIns_Sel AS aSel, MONTH(OpeDoc.OpeDoc_Fec) AS aMes, OpeIns.OpeIns_Tip AS aTii, OpeIns.OpeIns_Pco AS aPco, OpeMov.OpeMov_Pes AS aPes, 0.0000 AS aPun, OpeDoc.OpeDoc_Hoj AS aHoj, OpeDoc.OpeDoc_Ord AS aOrd, OpeDoc.OpeDoc_Age AS aAge, OpeCc.OpeCc_Nom AS aCc, OpeDoc.OpeDoc_Ped AS aDPed, OpeDoc.OpeDoc_Fei AS aDFei, OpeDoc.OpeDoc_Adu AS aDAdu, OpeIns.OpeIns_Ped AS aIPed, OpePed.OpePed_Fec AS aIFec, OpePed.OpePed_Adu AS aIAdu, OpeMov.OpeMov_Txt AS aTxt, OpeDoc.OpeDoc_FeCadOri AS aCadOri, OpeDoc.OpeDoc_FeSelDig AS aSelDig, OpeDoc.OpeDoc_FeFec AS aFeFec, OpeDoc.OpeDoc_FeNumCer AS aFeNumCer, OpeDoc.OpeDoc_FeNumApr AS aFeNumApr, OpeDoc.OpeDoc_FeAnoApr AS aFeAnoApr, CAST('' AS Image) AS aJpg, OpeDoc.OpeDoc_Uuid AS aUuid, OpeDoc.OpeDoc_FecCert AS aFecCert, OpeDoc.OpeDoc_Qrc AS aQrc, OpeDoc.OpeDoc_CadOriCerSat AS aCadOriCerSat, OpeDoc.OpeDoc_SelloSat AS aSelloSat, OpeDoc.OpeDoc_CertSat AS aCertSat FROM  OpeCiu RIGHT OUTER JOIN OpeMov LEFT OUTER JOIN OpeIns ON OpeMov.OpeMov_Ins = OpeIns.OpeIns_Cve LEFT OUTER JOIN OpePed ON OpeIns.OpeIns_Ped = OpePed.OpePed_Ped LEFT OUTER JOIN OpeCc RIGHT OUTER JOIN OpeDoc ON OpeCc.OpeCc_Cve = OpeDoc.OpeDoc_Cc ON OpeMov.OpeMov_Cve = OpeDoc.OpeDoc_Cve LEFT OUTER JOIN OpePrv ON OpeDoc.OpeDoc_Num = OpePrv.OpePrv_Cve ON OpeCiu.OpeCiu_Cve = OpePrv.OpePrv_Ciu";
				Actualiza_BDOpe();

				strVersion = "CREATE TABLE OpeCbc (OpeCbc_Cve char(5) NOT NULL, OpeCbc_Des char(12), OpeCbc_Tc decimal (18,4), OpeCbc_Sta char(1), PRIMARY KEY (OpeCbc_Cve))";
				Actualiza_BDOpe();
				// OpeCbd and OpeCbx are linked only by their char(12) Fol columns, which are not
				// keys in either table. vwCbx INNER JOINs them, so an OpeCbx row whose Fol matches
				// two OpeCbd rows appears twice.
				strVersion = "CREATE TABLE OpeCbd (OpeCbd_Con int PRIMARY KEY IDENTITY, OpeCbd_Fol char(12), OpeCbd_Fec datetime, OpeCbd_Sub decimal (18,2), OpeCbd_Iva decimal (18,2), OpeCbd_Tc decimal (18,4), OpeCbd_Cam decimal (18,2), OpeCbd_Pro decimal (18,2))";
				Actualiza_BDOpe();
				strVersion = "CREATE TABLE OpeCbx (OpeCbx_Con int PRIMARY KEY IDENTITY, OpeCbx_Fol char(12), OpeCbx_Cve char(5), OpeCbx_Imp decimal (18,2), OpeCbx_Msg char(100))";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCbc AS SELECT OpeCbc_Cve AS aCve, OpeCbc_Des AS aDes, OpeCbc_Tc AS aTc, OpeCbc_Sta AS aSta FROM OpeCbc";
				Actualiza_BDOpe();
				// aTot in vwCbd is OpeCbd_Sub plus OpeCbd_Iva, so 250.00 and 40.00 give 290.00.
				// aNet and the columns a91 to a99 are always 0.00.
				strVersion = "CREATE VIEW vwCbd AS SELECT OpeCbd_Fol AS aFol, OpeCbd_Fec AS aFec, OpeCbd_Sub AS aSub, OpeCbd_Iva AS aIva, OpeCbd_Sub + OpeCbd_Iva AS aTot, OpeCbd_Tc AS aTc, OpeCbd_Cam AS aCam, OpeCbd_Pro AS aPro, 0.00 AS aNet, 0.00 AS a91, 0.00 AS a92, 0.00 AS a93, 0.00 AS a94, 0.00 AS a95, 0.00 AS a96, 0.00 AS a97, 0.00 AS a98, 0.00 AS a99 FROM OpeCbd";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCbx AS SELECT OpeCbx.OpeCbx_Fol AS aFol, OpeCbd.OpeCbd_Fec AS aFec, OpeCbx.OpeCbx_Cve AS aCve, OpeCbc.OpeCbc_Des AS aDes, OpeCbx.OpeCbx_Imp AS aImp, OpeCbd.OpeCbd_Tc AS aTc, OpeCbc.OpeCbc_Sta AS aSta, OpeCbd.OpeCbd_Sub AS aSub, OpeCbd.OpeCbd_Iva AS aIva, OpeCbd.OpeCbd_Sub + OpeCbd.OpeCbd_Iva AS aTot, OpeCbd.OpeCbd_Cam AS aCam, OpeCbd.OpeCbd_Pro AS aPro, OpeCbx.OpeCbx_Msg AS aMsg FROM OpeCbx INNER JOIN OpeCbd ON OpeCbx.OpeCbx_Fol = OpeCbd.OpeCbd_Fol INNER JOIN OpeCbc ON OpeCbx.OpeCbx_Cve = OpeCbc.OpeCbc_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(25-1, 1).Insert(25-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 26, 1)!= "1") {
				// ALTER PROCEDURE needs sp_CliPorIns to exist already. The new body groups OpeMov
				// lines within the date range, keeps groups whose OpeDoc_Tip equals @Tip1 or
				// @Tip2, writes them to a temporary table and returns its rows. aSub sums Can
				// times Uni, and aTot also adds OpeMov_Iva: a line of 2 at 10.00 with Iva 3.20
				// adds 20.00 to aSub and 23.20 to aTot.
				strVersion = "ALTER PROCEDURE [dbo].[sp_CliPorIns] @FechaInicio as varchar(8), @FechaFinal as varchar(8), @Tip1 as varchar(1), @Tip2 as varchar(1) AS SELECT     dbo.OpeMov.OpeMov_Ins AS aIns, dbo.OpeIns.OpeIns_Des AS aDes, dbo.OpeDoc.OpeDoc_Num AS aNum, dbo.OpeDoc.OpeDoc_Nom AS aNom, SUM(dbo.OpeMov.OpeMov_Can) AS aCan, dbo.OpeIns.OpeIns_Uco AS aUco, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni) AS aSub,  SUM(dbo.OpeMov.OpeMov_Iva) AS aIva, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni + dbo.OpeMov.OpeMov_Iva) AS aTot, dbo.OpeDoc.OpeDoc_Fec AS aFec, dbo.OpeDoc.OpeDoc_Tip AS aTip, dbo.OpeDoc.OpeDoc_Fac AS aFac, dbo.OpeIns.OpeIns_Gpo AS aGpo INTO          #vwCliIns FROM         dbo.OpeMov INNER JOIN dbo.OpeDoc ON dbo.OpeMov.OpeMov_Cve = dbo.OpeDoc.OpeDoc_Cve INNER JOIN dbo.OpeIns ON dbo.OpeMov.OpeMov_Ins = dbo.OpeIns.OpeIns_Cve WHERE     (dbo.OpeDoc.OpeDoc_Fec >= @FechaInicio) and (dbo.OpeDoc.OpeDoc_Fec <= @FechaFinal) GROUP BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Nom, dbo.OpeIns.OpeIns_Des, dbo.OpeIns.OpeIns_Uco, dbo.OpeDoc.OpeDoc_Fec, dbo.OpeDoc.OpeDoc_Tip, dbo.OpeDoc.OpeDoc_Num, dbo.OpeDoc.OpeDoc_Fac, dbo.OpeIns.OpeIns_Gpo HAVING (dbo.OpeDoc.OpeDoc_Tip = @Tip1) or (dbo.OpeDoc.OpeDoc_Tip =@Tip2) ORDER BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Num SELECT * FROM #vwCliIns";
				Actualiza_BDOpe();
				// Both date bounds are varchar(8) and are compared with OpeDoc_Fec through the
				// server's implicit conversion, with both ends inclusive. This procedure has the
				// same body as the one above and differs only in its temporary table name and its
				// ORDER BY.
				strVersion = "ALTER PROCEDURE [dbo].[sp_InsPorCli] @FechaInicio as varchar(8), @FechaFinal as varchar(8), @Tip1 as varchar(1), @Tip2 as varchar(1) AS SELECT     dbo.OpeMov.OpeMov_Ins AS aIns, dbo.OpeIns.OpeIns_Des AS aDes, dbo.OpeDoc.OpeDoc_Num AS aNum, dbo.OpeDoc.OpeDoc_Nom AS aNom, SUM(dbo.OpeMov.OpeMov_Can) AS aCan, dbo.OpeIns.OpeIns_Uco AS aUco, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni) AS aSub,  SUM(dbo.OpeMov.OpeMov_Iva) AS aIva, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni + dbo.OpeMov.OpeMov_Iva) AS aTot, dbo.OpeDoc.OpeDoc_Fec AS aFec, dbo.OpeDoc.OpeDoc_Tip AS aTip, dbo.OpeDoc.OpeDoc_Fac AS aFac, dbo.OpeIns.OpeIns_Gpo AS aGpo INTO          #vwInsCli FROM         dbo.OpeMov INNER JOIN dbo.OpeDoc ON dbo.OpeMov.OpeMov_Cve = dbo.OpeDoc.OpeDoc_Cve INNER JOIN dbo.OpeIns ON dbo.OpeMov.OpeMov_Ins = dbo.OpeIns.OpeIns_Cve WHERE     (dbo.OpeDoc.OpeDoc_Fec >= @FechaInicio) and (dbo.OpeDoc.OpeDoc_Fec <= @FechaFinal) GROUP BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Nom, dbo.OpeIns.OpeIns_Des, dbo.OpeIns.OpeIns_Uco, dbo.OpeDoc.OpeDoc_Fec, dbo.OpeDoc.OpeDoc_Tip, dbo.OpeDoc.OpeDoc_Num, dbo.OpeDoc.OpeDoc_Fac, dbo.OpeIns.OpeIns_Gpo HAVING (dbo.OpeDoc.OpeDoc_Tip = @Tip1) or (dbo.OpeDoc.OpeDoc_Tip =@Tip2) ORDER BY dbo.OpeDoc.OpeDoc_Num, dbo.OpeMov.OpeMov_Ins  SELECT * FROM #vwInsCli";
				Actualiza_BDOpe();
				// The variants ending in 3 add a @Gpo parameter and a HAVING condition on
				// OpeIns_Gpo. Otherwise they match the two procedures above.
				strVersion = "ALTER PROCEDURE [dbo].[sp_CliPorIns3] @FechaInicio as varchar(8), @FechaFinal as varchar(8), @Tip1 as varchar(1), @Tip2 as varchar(1), @Gpo as varchar(3) AS SELECT     dbo.OpeMov.OpeMov_Ins AS aIns, dbo.OpeIns.OpeIns_Des AS aDes, dbo.OpeDoc.OpeDoc_Num AS aNum, dbo.OpeDoc.OpeDoc_Nom AS aNom, SUM(dbo.OpeMov.OpeMov_Can) AS aCan, dbo.OpeIns.OpeIns_Uco AS aUco, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni) AS aSub,  SUM(dbo.OpeMov.OpeMov_Iva) AS aIva, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni + dbo.OpeMov.OpeMov_Iva) AS aTot, dbo.OpeDoc.OpeDoc_Fec AS aFec, dbo.OpeDoc.OpeDoc_Tip AS aTip, dbo.OpeDoc.OpeDoc_Fac AS aFac, dbo.OpeIns.OpeIns_Gpo AS aGpo INTO          #vwCliIns FROM         dbo.OpeMov INNER JOIN dbo.OpeDoc ON dbo.OpeMov.OpeMov_Cve = dbo.OpeDoc.OpeDoc_Cve INNER JOIN dbo.OpeIns ON dbo.OpeMov.OpeMov_Ins = dbo.OpeIns.OpeIns_Cve WHERE     (dbo.OpeDoc.OpeDoc_Fec >= @FechaInicio) and (dbo.OpeDoc.OpeDoc_Fec <= @FechaFinal) GROUP BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Nom, dbo.OpeIns.OpeIns_Des, dbo.OpeIns.OpeIns_Uco, dbo.OpeDoc.OpeDoc_Fec, dbo.OpeDoc.OpeDoc_Tip, dbo.OpeDoc.OpeDoc_Num, dbo.OpeDoc.OpeDoc_Fac, dbo.OpeIns.OpeIns_Gpo HAVING ((dbo.OpeDoc.OpeDoc_Tip = @Tip1) or (dbo.OpeDoc.OpeDoc_Tip = @Tip2)) and (dbo.OpeIns.OpeIns_Gpo = @Gpo) ORDER BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Num SELECT * FROM #vwCliIns";
				Actualiza_BDOpe();
				strVersion = "ALTER PROCEDURE [dbo].[sp_InsPorCli3] @FechaInicio as varchar(8), @FechaFinal as varchar(8), @Tip1 as varchar(1), @Tip2 as varchar(1), @Gpo as varchar(3) AS SELECT     dbo.OpeMov.OpeMov_Ins AS aIns, dbo.OpeIns.OpeIns_Des AS aDes, dbo.OpeDoc.OpeDoc_Num AS aNum, dbo.OpeDoc.OpeDoc_Nom AS aNom, SUM(dbo.OpeMov.OpeMov_Can) AS aCan, dbo.OpeIns.OpeIns_Uco AS aUco, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni) AS aSub,  SUM(dbo.OpeMov.OpeMov_Iva) AS aIva, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni + dbo.OpeMov.OpeMov_Iva) AS aTot, dbo.OpeDoc.OpeDoc_Fec AS aFec, dbo.OpeDoc.OpeDoc_Tip AS aTip, dbo.OpeDoc.OpeDoc_Fac AS aFac, dbo.OpeIns.OpeIns_Gpo AS aGpo INTO          #vwInsCli FROM         dbo.OpeMov INNER JOIN dbo.OpeDoc ON dbo.OpeMov.OpeMov_Cve = dbo.OpeDoc.OpeDoc_Cve INNER JOIN dbo.OpeIns ON dbo.OpeMov.OpeMov_Ins = dbo.OpeIns.OpeIns_Cve WHERE     (dbo.OpeDoc.OpeDoc_Fec >= @FechaInicio) and (dbo.OpeDoc.OpeDoc_Fec <= @FechaFinal) GROUP BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Nom, dbo.OpeIns.OpeIns_Des, dbo.OpeIns.OpeIns_Uco, dbo.OpeDoc.OpeDoc_Fec, dbo.OpeDoc.OpeDoc_Tip, dbo.OpeDoc.OpeDoc_Num, dbo.OpeDoc.OpeDoc_Fac, dbo.OpeIns.OpeIns_Gpo HAVING ((dbo.OpeDoc.OpeDoc_Tip = @Tip1) or (dbo.OpeDoc.OpeDoc_Tip = @Tip2)) and (dbo.OpeIns.OpeIns_Gpo = @Gpo) ORDER BY dbo.OpeDoc.OpeDoc_Num, dbo.OpeMov.OpeMov_Ins  SELECT * FROM #vwInsCli";
				Actualiza_BDOpe();
				// sp_PrvPorIns and sp_InsPorPrv share the body of the first pair apart from the
				// temporary table name. None of the four procedures joins OpeCli or OpePrv.
				strVersion = "ALTER PROCEDURE [dbo].[sp_PrvPorIns] @FechaInicio as varchar(8), @FechaFinal as varchar(8), @Tip1 as varchar(1), @Tip2 as varchar(1) AS SELECT     dbo.OpeMov.OpeMov_Ins AS aIns, dbo.OpeIns.OpeIns_Des AS aDes, dbo.OpeDoc.OpeDoc_Num AS aNum, dbo.OpeDoc.OpeDoc_Nom AS aNom, SUM(dbo.OpeMov.OpeMov_Can) AS aCan, dbo.OpeIns.OpeIns_Uco AS aUco, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni) AS aSub,  SUM(dbo.OpeMov.OpeMov_Iva) AS aIva, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni + dbo.OpeMov.OpeMov_Iva) AS aTot, dbo.OpeDoc.OpeDoc_Fec AS aFec, dbo.OpeDoc.OpeDoc_Tip AS aTip, dbo.OpeDoc.OpeDoc_Fac AS aFac, dbo.OpeIns.OpeIns_Gpo AS aGpo INTO          #vwPrvIns FROM         dbo.OpeMov INNER JOIN dbo.OpeDoc ON dbo.OpeMov.OpeMov_Cve = dbo.OpeDoc.OpeDoc_Cve INNER JOIN dbo.OpeIns ON dbo.OpeMov.OpeMov_Ins = dbo.OpeIns.OpeIns_Cve WHERE     (dbo.OpeDoc.OpeDoc_Fec >= @FechaInicio) and (dbo.OpeDoc.OpeDoc_Fec <= @FechaFinal) GROUP BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Nom, dbo.OpeIns.OpeIns_Des, dbo.OpeIns.OpeIns_Uco, dbo.OpeDoc.OpeDoc_Fec, dbo.OpeDoc.OpeDoc_Tip, dbo.OpeDoc.OpeDoc_Num, dbo.OpeDoc.OpeDoc_Fac, dbo.OpeIns.OpeIns_Gpo HAVING (dbo.OpeDoc.OpeDoc_Tip = @Tip1) or (dbo.OpeDoc.OpeDoc_Tip =@Tip2) ORDER BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Num SELECT * FROM #vwPrvIns";
				Actualiza_BDOpe();
				strVersion = "ALTER PROCEDURE [dbo].[sp_InsPorPrv] @FechaInicio as varchar(8), @FechaFinal as varchar(8), @Tip1 as varchar(1), @Tip2 as varchar(1) AS SELECT     dbo.OpeMov.OpeMov_Ins AS aIns, dbo.OpeIns.OpeIns_Des AS aDes, dbo.OpeDoc.OpeDoc_Num AS aNum, dbo.OpeDoc.OpeDoc_Nom AS aNom, SUM(dbo.OpeMov.OpeMov_Can) AS aCan, dbo.OpeIns.OpeIns_Uco AS aUco, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni) AS aSub,  SUM(dbo.OpeMov.OpeMov_Iva) AS aIva, SUM(dbo.OpeMov.OpeMov_Can * dbo.OpeMov.OpeMov_Uni + dbo.OpeMov.OpeMov_Iva) AS aTot, dbo.OpeDoc.OpeDoc_Fec AS aFec, dbo.OpeDoc.OpeDoc_Tip AS aTip, dbo.OpeDoc.OpeDoc_Fac AS aFac, dbo.OpeIns.OpeIns_Gpo AS aGpo INTO          #vwInsPrv FROM         dbo.OpeMov INNER JOIN dbo.OpeDoc ON dbo.OpeMov.OpeMov_Cve = dbo.OpeDoc.OpeDoc_Cve INNER JOIN dbo.OpeIns ON dbo.OpeMov.OpeMov_Ins = dbo.OpeIns.OpeIns_Cve WHERE     (dbo.OpeDoc.OpeDoc_Fec >= @FechaInicio) and (dbo.OpeDoc.OpeDoc_Fec <= @FechaFinal) GROUP BY dbo.OpeMov.OpeMov_Ins, dbo.OpeDoc.OpeDoc_Nom, dbo.OpeIns.OpeIns_Des, dbo.OpeIns.OpeIns_Uco, dbo.OpeDoc.OpeDoc_Fec, dbo.OpeDoc.OpeDoc_Tip, dbo.OpeDoc.OpeDoc_Num, dbo.OpeDoc.OpeDoc_Fac, dbo.OpeIns.OpeIns_Gpo HAVING (dbo.OpeDoc.OpeDoc_Tip = @Tip1) or (dbo.OpeDoc.OpeDoc_Tip =@Tip2) ORDER BY dbo.OpeDoc.OpeDoc_Num, dbo.OpeMov.OpeMov_Ins  SELECT * FROM #vwInsPrv";
				Actualiza_BDOpe();
				strVector = strVector.Remove(26-1, 1).Insert(26-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 27, 1)== "0") {
				// Step 27 adds more OpePrm columns, Txt columns on OpeMoc and OpeMpp, and five
				// OpePre columns. Each table change is followed by a rebuild of the view over that
				// table.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_DomExe char(80)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NumExe char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_ColExe char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_ExpEn char(3)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CpExe char(15)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_MunExe char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_RegFis int";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_ForPag int";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_MetPag int";
				Actualiza_BDOpe();

				// OpeMoc_Txt and OpeMpp_Txt are char(250), like OpeMpr_Txt from step 11. vwMoc and
				// vwMpp are rebuilt to list them as aTxt.
				strVersion = "ALTER TABLE OpeMoc ADD OpeMoc_Txt char(250)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeMpp ADD OpeMpp_Txt char(250)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwMoc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwMoc AS SELECT OpeMoc.OpeMoc_Con AS aCon, OpeMoc.OpeMoc_Cve AS aCve, OpeMoc.OpeMoc_Ins AS aIns, OpeIns.OpeIns_Des AS aDes, OpeMoc.OpeMoc_Can AS aCan, OpeMoc.OpeMoc_Sur AS aSur, OpeIns.OpeIns_Uco AS aUco, OpeMoc.OpeMoc_Uni AS aUni, OpeMoc.OpeMoc_Can * OpeMoc.OpeMoc_Uni AS aExt, OpeIns.OpeIns_Iva AS aTiv, OpeMoc.OpeMoc_Iva AS aIva, OpeOco.OpeOco_Num AS aNum, OpePrv.OpePrv_Rfc AS aRfc, OpePrv.OpePrv_Nom AS aNom, OpePrv.OpePrv_Dom AS aDom, OpePrv.OpePrv_Col AS aCol, OpeCiu.OpeCiu_Ciu AS aCiu, OpePrv.OpePrv_Cp AS aCp, OpePrv.OpePrv_Fol AS aFol, OpePrv.OpePrv_Cur AS aCur, OpeIns.OpeIns_Gpo AS aGpo, OpeIns.OpeIns_Sel AS aSel, OpeIns.OpeIns_Tip AS aTii, OpeOco.OpeOco_Fec AS aFec, OpeOco.OpeOco_Tca AS aTca, OpeOco.OpeOco_Mon AS aMon, SUBSTRING(OpeOco.OpeOco_Cve, 1, 4) AS aAno, SUBSTRING(OpeOco.OpeOco_Cve, 5, 6) AS aOco, OpeOco.OpeOco_Sta AS aSta, SUBSTRING(OpeOco.OpeOco_Conc, 5, 6) AS aConc, OpeOco.OpeOco_FecConc AS aFecConc, OpeOco.OpeOco_Sfa AS aSfa, OpeMoc.OpeMoc_Txt AS aTxt FROM OpeMoc INNER JOIN OpeIns ON OpeMoc.OpeMoc_Ins = OpeIns.OpeIns_Cve INNER JOIN OpeOco ON OpeMoc.OpeMoc_Cve = OpeOco.OpeOco_Cve INNER JOIN OpeCiu INNER JOIN OpePrv ON OpeCiu.OpeCiu_Cve = OpePrv.OpePrv_Ciu ON OpeOco.OpeOco_Num = OpePrv.OpePrv_Cve";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwMpp";
				Actualiza_BDOpe();
				// vwMpp starts from OpeMpp and outer-joins OpeRec, OpeCli, OpeCiu and OpePdp, so
				// rows without those matches stay listed with NULLs. aFac and aFol are both
				// characters 5 to 10 of OpeMpp_Cve, and aExt is OpeMpp_Can times OpeMpp_Uni.
				strVersion = "CREATE VIEW vwMpp AS SELECT OpeMpp.OpeMpp_Con AS aCon, OpeMpp.OpeMpp_Cve AS aCve, SUBSTRING(OpeMpp.OpeMpp_Cve, 5, 6) AS aFac, OpeMpp.OpeMpp_Ins AS aIns, OpeRec.OpeRec_Des AS aDes, OpeMpp.OpeMpp_Can AS aCan, OpeRec.OpeRec_Uni AS aUco, OpeMpp.OpeMpp_Uni AS aUni, OpeMpp.OpeMpp_Iva AS aIva, OpeMpp.OpeMpp_Can * OpeMpp.OpeMpp_Uni AS aExt, OpePdp.OpePdp_Tiv AS aTiv, SUBSTRING(OpeMpp.OpeMpp_Cve, 5, 6) AS aFol, OpePdp.OpePdp_Cli AS aCli, OpePdp.OpePdp_Fec AS aFec, OpeCli.OpeCli_Rfc AS aRfc, OpeCli.OpeCli_Nom AS aNom, OpeCli.OpeCli_Dom AS aDom, OpeCli.OpeCli_Col AS aCol, OpeCiu.OpeCiu_Ciu AS aCiu, OpeCli.OpeCli_Cp AS aCp, OpePdp.OpePdp_Tca AS aTca, OpeMpp.OpeMpp_Txt AS aTxt FROM OpeRec RIGHT OUTER JOIN OpeMpp ON OpeRec.OpeRec_Cve = OpeMpp.OpeMpp_Ins LEFT OUTER JOIN OpeCli LEFT OUTER JOIN OpeCiu ON OpeCli.OpeCli_Ciu = OpeCiu.OpeCiu_Cve RIGHT OUTER JOIN OpePdp ON OpeCli.OpeCli_Cve = OpePdp.OpePdp_Cli ON OpeMpp.OpeMpp_Cve = OpePdp.OpePdp_Cve";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePre ADD OpePre_DesEsp char(250)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePre ADD OpePre_DesLey char(250)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePre ADD OpePre_FecEnt datetime";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePre ADD OpePre_HorEnt char(10)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePre ADD OpePre_Ant decimal (18,2)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwPre";
				Actualiza_BDOpe();
				// aTotF in vwPre adds OpePre_SubFac and OpePre_IvaFac. aAno and aFac split
				// OpePre_Cve after character 4, as vwMpr does. OpeCli is an INNER JOIN, so each
				// listed row needs an OpeCli match.
				strVersion = "CREATE VIEW vwPre AS SELECT OpePre.OpePre_Cve AS aCve, OpePre.OpePre_Fec AS aFec, OpePre.OpePre_Num AS aNum, OpeCli.OpeCli_Nom AS aNom, OpePre.OpePre_Tca AS aTca, OpePre.OpePre_Piv AS aPiv, OpePre.OpePre_Iva AS aIva, OpePre.OpePre_Mon AS aMon, OpePre.OpePre_Tiv AS aTiv, 0.00 AS aSub, 0.00 AS aTot, OpeCli.OpeCli_Gpo AS aGpo, OpeCli.OpeCli_Sel AS aSel, SUBSTRING(OpePre.OpePre_Cve, 1, 4) AS aAno, SUBSTRING(OpePre.OpePre_Cve, 5, 6) AS aFac, OpePre.OpePre_Sta AS aSta, OpePre.OpePre_Hoj AS aHoj, OpePre.OpePre_Ord AS aOrd, OpePre.OpePre_Age AS aAge, OpeCc.OpeCc_Nom AS aCc, OpePre.OpePre_Sfa AS aSfa, OpePre.OpePre_DocFac AS aDocF, OpePre.OpePre_FecFac AS aFecF, OpePre.OpePre_SubFac AS aSubF, OpePre.OpePre_IvaFac AS aIvaF, OpePre.OpePre_SubFac + OpePre.OpePre_IvaFac AS aTotF, OpePre.OpePre_DesEsp AS aDesEsp, OpePre.OpePre_DesLey AS aDesLey, OpePre.OpePre_FecEnt AS aFecEnt, OpePre.OpePre_HorEnt AS aHorEnt, OpePre.OpePre_Ant AS aAnt FROM OpePre INNER JOIN OpeCli ON OpePre.OpePre_Num = OpeCli.OpeCli_Cve LEFT OUTER JOIN OpeCc ON OpePre.OpePre_Cc = OpeCc.OpeCc_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(27-1, 1).Insert(27-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 28, 1)!= "1") {
				// Step 28 changes no table. It only rebuilds vwDoc with four extra constant 0.00
				// columns: aSubFac, aSubNc, aIvaDif and aTotFacNc.
				strVersion = "DROP VIEW vwDoc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwDoc AS SELECT OpeDoc.OpeDoc_Cve AS aCve, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Dsc AS aDsc, OpeDoc.OpeDoc_Tca AS aTca, OpeDoc.OpeDoc_Ies AS aIes, OpeDoc.OpeDoc_Iva AS aIva, OpeDoc.OpeDoc_Mon AS aMon, OpeDoc.OpeDoc_Ped AS aPed, OpeDoc.OpeDoc_Fei AS aFei, OpeDoc.OpeDoc_Adu AS aAdu, 0.00 AS aSub, 0.00 AS aTot, OpeDoc.OpeDoc_Tiv AS aTiv, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, OpeDoc.OpeDoc_Pol AS aPol, OpePrv.OpePrv_Cta AS aCta, OpePrv.OpePrv_CtaNom AS aNoc, OpeDoc.OpeDoc_Hoj AS aHoj, OpeDoc.OpeDoc_Ord AS aOrd, OpeDoc.OpeDoc_Age AS aAge, OpeDoc.OpeDoc_Cc AS aCc, OpeAge.OpeAge_Nom AS aNag, OpeAlm.OpeAlm_Desc AS aNalm, OpeDoc.OpeDoc_FePed AS aFePed, OpeDoc.OpeDoc_FeFei AS aFeFei, OpeDoc.OpeDoc_FeAdu AS aFeAdu, OpeDoc.OpeDoc_FeCadOri AS aCadOri, OpeDoc.OpeDoc_FeSelDig AS aSelDig, OpeDoc.OpeDoc_FeFec AS aFeFec, OpeDoc.OpeDoc_FeNumCer AS aFeNumCer, OpeDoc.OpeDoc_FeNumApr AS aFeNumApr, OpeDoc.OpeDoc_FeAnoApr AS aFeAnoApr, OpeDoc.OpeDoc_FeSer AS aFeSer, OpeDoc.OpeDoc_FeImp AS aFeImp, OpeDoc.OpeDoc_FeSta AS aFeSta, OpeDoc.OpeDoc_FeCanc AS aFeCanc, OpeDoc.OpeDoc_Uuid AS aUuid, OpeDoc.OpeDoc_FecCert AS aFecCert, OpeDoc.OpeDoc_Qrc AS aQrc, OpeDoc.OpeDoc_CadOriCerSat AS aCadOriCerSat, OpeDoc.OpeDoc_SelloSat AS aSelloSat, OpeDoc.OpeDoc_CertSat AS aCertSat, 0.00 AS aSubFac, 0.00 AS aSubNc, 0.00 AS aIvaDif, 0.00 AS aTotFacNc FROM OpeDoc INNER JOIN OpeAlm ON OpeDoc.OpeDoc_Alo = OpeAlm.OpeAlm_Clave LEFT OUTER JOIN OpeAge ON OpeDoc.OpeDoc_Age = OpeAge.OpeAge_Cve LEFT OUTER JOIN OpePrv ON OpeDoc.OpeDoc_Num = OpePrv.OpePrv_Cve ";
				Actualiza_BDOpe();
				strVector = strVector.Remove(28-1, 1).Insert(28-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 29, 1)!= "1") {
				// Step 29 adds OpeCta_Iva, OpeVta_AjuTot and OpeCli_Fam. It then rebuilds vwCta,
				// vwCli, vwVta and the four aggregate views built on vwVta.
				strVersion = "ALTER TABLE OpeCta ADD OpeCta_Iva decimal (18,2)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeVta ADD OpeVta_AjuTot decimal (18,2)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_Fam char(3)";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwVta";
				Actualiza_BDOpe();
				// vwVta is rebuilt before vwVtaAlmTip, vwVtaLocTip, vwVtaTip and vwVtaLocAlmTip,
				// because each of them sums vwVta.aAjuTot, which exists only in this new version.
				strVersion = "CREATE VIEW vwVta AS SELECT OpeVta.OpeVta_Cve AS aCve, OpeVta.OpeVta_Pos AS aPos, OpePos.OpePos_Des AS aDpo, OpeVta.OpeVta_Plu AS aPlu, OpePlu.OpePlu_Nom AS aDpl, OpeVta.OpeVta_Loc AS aLoc, OpeLoc.OpeLoc_Des AS aDlo, OpeVta.OpeVta_Alm AS aAlm, OpeAlm.OpeAlm_Desc AS aDal, OpeVta.OpeVta_Can AS aCan, OpeVta.OpeVta_Imp AS aImp, OpeVta.OpeVta_Cto AS aCto, OpeVta.OpeVta_Dif AS aDif, OpeVta.OpeVta_Por AS aPor, OpeRec.OpeRec_Tip AS aTip, OpeTip.OpeTip_Des AS aDti, OpeIar.OpeIar_Sta AS aSta, OpeVta.OpeVta_Rec AS aRec, OpeVta.OpeVta_Aju AS aAju, OpeVta.OpeVta_Iva AS aIva, OpeVta.OpeVta_Imp - OpeVta.OpeVta_Aju - OpeVta.OpeVta_Iva AS aNet, OpeVta.OpeVta_Imp - OpeVta.OpeVta_Aju AS aCob, OpeVta.OpeVta_CtoAju AS aCaj, OpeVta.OpeVta_Upc AS aUpc, OpeVta.OpeVta_AjuTot AS aAjuTot FROM OpeVta INNER JOIN OpePlu ON OpeVta.OpeVta_Plu = OpePlu.OpePlu_Plu INNER JOIN OpeAlm ON OpeVta.OpeVta_Alm = OpeAlm.OpeAlm_Clave INNER JOIN OpePos ON OpeVta.OpeVta_Pos = OpePos.OpePos_Cve INNER JOIN OpeLoc ON OpeVta.OpeVta_Loc = OpeLoc.OpeLoc_Cve INNER JOIN OpeRec ON OpeVta.OpeVta_Rec = OpeRec.OpeRec_Cve INNER JOIN OpeTip ON OpeRec.OpeRec_Tip = OpeTip.OpeTip_Cve INNER JOIN OpeIar ON OpeVta.OpeVta_Cve = OpeIar.OpeIar_Cve";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwVtaAlmTip";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwVtaAlmTip AS SELECT TOP (100) PERCENT vwVta.aAlm, vwVta.aDal, vwVta.aTip, vwVta.aDti, COUNT(DISTINCT vwVta.aPlu) AS aPlu, SUM(vwVta.aCan) AS aCan, SUM(vwVta.aImp) AS aImp, SUM(vwVta.aCto) AS aCto, SUM(vwVta.aDif) AS aDif, AVG(vwVta.aPor) AS aPor, OpeTip.OpeTip_Plu AS aMnu, 0.00 AS aPmn, SUM(vwVta.aAju) AS aAju, SUM(vwVta.aIva) AS aIva, SUM(vwVta.aNet) AS aNet, SUM(vwVta.aCob) AS aCob, SUM(vwVta.aCaj) AS aCaj, SUM(vwVta.aCto - vwVta.aCaj) AS aCti, SUM(vwVta.aAjuTot) AS aAjuTot FROM vwVta INNER JOIN OpeTip ON vwVta.aTip = OpeTip.OpeTip_Cve GROUP BY vwVta.aTip, vwVta.aDti, OpeTip.OpeTip_Plu, vwVta.aAlm, vwVta.aDal ORDER BY vwVta.aAlm, vwVta.aTip";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwCta";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCta AS SELECT OpeCta_Cve AS aCve, OpeCta_Cta AS aCta, OpeCta_Imp AS aImp, OpeCta_Aju AS aAju, OpeCta_Iva AS aIva FROM OpeCta";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwVtaLocTip";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwVtaLocTip AS SELECT TOP (100) PERCENT vwVta.aLoc, vwVta.aDlo, vwVta.aTip, vwVta.aDti, COUNT(DISTINCT vwVta.aPlu) AS aPlu, SUM(vwVta.aCan) AS aCan, SUM(vwVta.aImp) AS aImp, SUM(vwVta.aCto) AS aCto, SUM(vwVta.aDif) AS aDif, AVG(vwVta.aPor) AS aPor, OpeTip.OpeTip_Plu AS aMnu, 0.00 AS aPmn, SUM(vwVta.aAju) AS aAju, SUM(vwVta.aIva) AS aIva, SUM(vwVta.aNet) AS aNet, SUM(vwVta.aCob) AS aCob, SUM(vwVta.aCaj) AS aCaj, SUM(vwVta.aCto - vwVta.aCaj) AS aCti, SUM(vwVta.aAjuTot) AS aAjuTot FROM vwVta INNER JOIN OpeTip ON vwVta.aTip = OpeTip.OpeTip_Cve GROUP BY vwVta.aTip, vwVta.aDti, OpeTip.OpeTip_Plu, vwVta.aLoc, vwVta.aDlo ORDER BY vwVta.aLoc, vwVta.aTip  ";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwVtaTip";
				Actualiza_BDOpe();
				// vwVtaTip reports aPor as VARP(0.00), the population variance of a constant,
				// which is 0 for every group. The other aggregate views use AVG(vwVta.aPor)
				// instead.
				strVersion = "CREATE VIEW vwVtaTip AS SELECT TOP (100) PERCENT vwVta.aTip, vwVta.aDti, COUNT(DISTINCT vwVta.aPlu) AS aPlu, SUM(vwVta.aCan) AS aCan, SUM(vwVta.aImp) AS aImp, SUM(vwVta.aCto) AS aCto, SUM(vwVta.aDif) AS aDif, VARP(0.00) AS aPor, OpeTip.OpeTip_Plu AS aMnu, 0.00 AS aPmn, SUM(vwVta.aAju) AS aAju, SUM(vwVta.aIva) AS aIva, SUM(vwVta.aNet) AS aNet, SUM(vwVta.aCob) AS aCob, SUM(vwVta.aCaj) AS aCaj, SUM(vwVta.aCto - vwVta.aCaj) AS aCti, SUM(vwVta.aAjuTot) AS aAjuTot FROM vwVta INNER JOIN OpeTip ON vwVta.aTip = OpeTip.OpeTip_Cve GROUP BY vwVta.aTip, vwVta.aDti, OpeTip.OpeTip_Plu ORDER BY vwVta.aTip, aPlu";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwVtaLocAlmTip";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwVtaLocAlmTip AS SELECT TOP (100) PERCENT vwVta.aLoc, vwVta.aDlo, vwVta.aAlm, vwVta.aDal, COUNT(DISTINCT vwVta.aPlu) AS aPlu, vwVta.aTip, vwVta.aDti, SUM(vwVta.aCan) AS aCan, SUM(vwVta.aImp) AS aImp, SUM(vwVta.aCto) AS aCto, SUM(vwVta.aDif) AS aDif, AVG(vwVta.aPor) AS aPor, OpeTip.OpeTip_Plu AS aMnu, 0.00 AS aPmn, SUM(vwVta.aAju) AS aAju, SUM(vwVta.aIva) AS aIva, SUM(vwVta.aNet) AS aNet, SUM(vwVta.aCob) AS aCob, SUM(vwVta.aCaj) AS aCaj, SUM(vwVta.aCto - vwVta.aCaj) AS aCti, vwVta.aUpc, SUM(vwVta.aAjuTot) AS aAjuTot FROM vwVta INNER JOIN OpeTip ON vwVta.aTip = OpeTip.OpeTip_Cve GROUP BY vwVta.aTip, vwVta.aDti, OpeTip.OpeTip_Plu, vwVta.aLoc, vwVta.aDlo, vwVta.aAlm, vwVta.aDal, vwVta.aUpc ORDER BY vwVta.aLoc, vwVta.aTip";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwVnc";
				Actualiza_BDOpe();
				// vwVnc groups OpeVnc by Pos, Plu, Des, Com and the OpePos description, summing
				// Can and Imp. The LEFT OUTER JOIN keeps rows whose OpeVnc_Pos has no OpePos
				// match.
				strVersion = "CREATE VIEW vwVnc AS SELECT TOP (100) PERCENT OpeVnc.OpeVnc_Pos AS aPos, OpePos.OpePos_Des AS aDpo, OpeVnc.OpeVnc_Plu AS aPlu, OpeVnc.OpeVnc_Des AS aDpl, SUM(OpeVnc.OpeVnc_Can) AS aCan, SUM(OpeVnc.OpeVnc_Imp) AS aImp, OpeVnc.OpeVnc_Com AS aCom FROM OpeVnc LEFT OUTER JOIN OpePos ON OpeVnc.OpeVnc_Pos = OpePos.OpePos_Cve GROUP BY OpeVnc.OpeVnc_Pos, OpeVnc.OpeVnc_Plu, OpeVnc.OpeVnc_Des, OpeVnc.OpeVnc_Com, OpePos.OpePos_Des ORDER BY aPos, aPlu";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwCli";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCli AS SELECT OpeCli.OpeCli_Cve AS aCve, OpeCli.OpeCli_Rfc AS aRfc, OpeCli.OpeCli_Nom AS aNom, OpeCli.OpeCli_Dom AS aDom, OpeCli.OpeCli_Col AS aCol, OpeCli.OpeCli_Ciu AS aCiu, OpeCiu.OpeCiu_Ciu AS aNoc, OpeCiu.OpeCiu_Edo AS aEdo, OpeCiu.OpeCiu_Pai AS aPai, OpeCli.OpeCli_Cp AS aCp, OpeCli.OpeCli_Tel AS aTel, OpeCli.OpeCli_Fax AS aFax, OpeCli.OpeCli_Ema AS aEma, OpeCli.OpeCli_Fol AS aFol, OpeCli.OpeCli_Cur AS aCur, OpeCli.OpeCli_Gpo AS aGpo, OpeCli.OpeCli_Sel AS aSel, OpeCli.OpeCli_Tte AS aTte, OpeCli.OpeCli_Top AS aTop, OpeCli.OpeCli_Cta AS aCta, OpeCli.OpeCli_CtaNom AS aCtaNom, OpeCli.OpeCli_Ct2 AS aCt2, OpeCli.OpeCli_Ct2Nom AS aCt2Nom, OpeCli.OpeCli_TabPre AS aTabPre, OpeCli.OpeCli_Dsc AS aDsc, OpeCli.OpeCli_Dia AS aDia, OpeCli.OpeCli_Cre AS aCre, OpeCli.OpeCli_Zon AS aZon, OpeCli.OpeCli_NomCom AS aNomCom, OpeCli.OpeCli_Num AS aNum, OpeCli.OpeCli_Mun AS aMun, OpeCli.OpeCli_CC AS aCC, OpeCli.OpeCli_Fam AS aFam FROM OpeCli INNER JOIN OpeCiu ON OpeCli.OpeCli_Ciu = OpeCiu.OpeCiu_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(29-1, 1).Insert(29-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 30, 1)!= "1") {
				// Step 30 adds six decimal(18,4) columns to OpeCyd, an A set and a B set, and
				// creates vwCydAB over them.
				strVersion = "ALTER TABLE OpeCyd ADD OpeCyd_VtaA decimal (18,4)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeCyd ADD OpeCyd_CtoA decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCyd ADD OpeCyd_PorA decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCyd ADD OpeCyd_VtaB decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCyd ADD OpeCyd_CtoB decimal (18,4)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCyd ADD OpeCyd_PorB decimal (18,4)";
				Actualiza_BDOpe();

				strVersion = "CREATE VIEW vwCydAB AS SELECT OpeCyd_Plu AS aPlu, OpeCyd_Des AS aDes, OpeCyd_Imp AS aImp, OpeCyd_Ptr AS aPtr, OpeCyd_VtaA AS aVtaA, OpeCyd_CtoA AS aCtoA, OpeCyd_PorA AS aPorA, OpeCyd_VtaB AS aVtaB, OpeCyd_CtoB AS aCtoB, OpeCyd_PorB AS aPorB FROM OpeCyd";
				Actualiza_BDOpe();

				// vwCydAB2 groups vwCydAB by aPlu and aDes and sums aImp and the four Vta and Cto
				// columns. aPorA, aPorB and the three AB columns are the constant 0.0000. Because
				// it selects from vwCydAB, that view has to be created first.
				strVersion = "CREATE VIEW vwCydAB2 AS SELECT TOP (100) PERCENT aPlu, aDes, SUM(aImp) AS aImp, SUM(aVtaA) AS aVtaA, SUM(aCtoA) AS aCtoA, 0.0000 AS aPorA, SUM(aVtaB) AS aVtaB, SUM(aCtoB) AS aCtoB, 0.0000 AS aPorB, 0.0000 AS aVtaAB, 0.0000 AS aCtoAB, 0.0000 AS aPorAB FROM vwCydAB GROUP BY aPlu, aDes ORDER BY aPlu";
				Actualiza_BDOpe();
				strVector = strVector.Remove(30-1, 1).Insert(30-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 31, 1)== "0") {
				// Leer_Parametros is called before any statement of step 31. strLoc is read
				// further down to fill OpeDoc_NumSuc, OpeAnv_NumSuc and OpeIar_NumSuc.
				Leer_Parametros();
				strVersion = "CREATE TABLE OpeSuc (OpeSuc_Cve char(3) NOT NULL, OpeSuc_Nom char(80), OpeSuc_Url char(80), OpeSuc_Sup char(8), OpeSuc_CarpVta char(1), OpeSuc_IvaInc char(1), OpeSuc_Iva decimal (18,2), PRIMARY KEY (OpeSuc_Cve))";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwSuc AS SELECT OpeSuc_Cve AS aCve, OpeSuc_Nom AS aNom, OpeSuc_Url AS aUrl, OpeSuc_Sup AS aSup, OpeSuc_CarpVta AS aCarpVta, OpeSuc_IvaInc AS aIvaInc, OpeSuc_Iva AS aIva FROM OpeSuc";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_Suc char(3)";
				Actualiza_BDOpe();

				// Every OpePrm row gets OpePrm_Suc set to "000" right after the column is added.
				strVersion = "UPDATE OpePrm SET OpePrm_Suc = " + PreparaStr("000");
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NomSuc char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ALTER COLUMN OpePrm_Url char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_UrlSvrCorp char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_UltNumSuc char(3)";
				Actualiza_BDOpe();

				// OpeCmb is created before Alta_De_Combos runs, and vwCmb is created after it, so
				// the call already finds the table in place.
				strVersion = "CREATE TABLE OpeCmb (OpeCmb_Con int PRIMARY KEY IDENTITY, OpeCmb_Cve char(2), OpeCmb_Ord char(2), OpeCmb_Des char(80))";
				Actualiza_BDOpe();
				Alta_De_Combos();
				strVersion = "CREATE VIEW vwCmb AS SELECT OpeCmb_Con AS aCon, OpeCmb_Cve AS aCve, OpeCmb_Ord AS aOrd, OpeCmb_Des AS aDes FROM OpeCmb";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeCli ADD OpeCli_RegFis int";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeCli ADD OpeCli_ForPag int";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_MetPag int";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_CtaPag char(80)";
				Actualiza_BDOpe();

				// OpeCli receives RegFis, ForPag and MetPag as int, but the OpeDoc columns with
				// the same suffixes added here are char(80).
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_RegFis char(80)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_ForPag char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_MetPag char(80)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_CtaPag char(80)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_NumSuc char(3)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_StaRem char(1)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_StaPagRem char(1)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FacPagRem char(12)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_FecPagRem datetime";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_SubTot decimal (18,2)";
				Actualiza_BDOpe();

				// Every existing OpeDoc row is stamped with strLoc as OpeDoc_NumSuc. The column is
				// added before this fill, and vwDoc is rebuilt after it.
				strVersion = "UPDATE OpeDoc SET OpeDoc_NumSuc = " + PreparaStr(strLoc);
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwDoc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwDoc AS SELECT OpeDoc.OpeDoc_Cve AS aCve, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Dsc AS aDsc, OpeDoc.OpeDoc_Tca AS aTca, OpeDoc.OpeDoc_Ies AS aIes, OpeDoc.OpeDoc_Iva AS aIva, OpeDoc.OpeDoc_Mon AS aMon, OpeDoc.OpeDoc_Ped AS aPed, OpeDoc.OpeDoc_Fei AS aFei, OpeDoc.OpeDoc_Adu AS aAdu, 0.00 AS aSub, 0.00 AS aTot, OpeDoc.OpeDoc_Tiv AS aTiv, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, OpeDoc.OpeDoc_Pol AS aPol, OpePrv.OpePrv_Cta AS aCta, OpePrv.OpePrv_CtaNom AS aNoc, OpeDoc.OpeDoc_Hoj AS aHoj, OpeDoc.OpeDoc_Ord AS aOrd, OpeDoc.OpeDoc_Age AS aAge, OpeDoc.OpeDoc_Cc AS aCc, OpeAge.OpeAge_Nom AS aNag, OpeAlm.OpeAlm_Desc AS aNalm, OpeDoc.OpeDoc_FePed AS aFePed, OpeDoc.OpeDoc_FeFei AS aFeFei, OpeDoc.OpeDoc_FeAdu AS aFeAdu, OpeDoc.OpeDoc_FeCadOri AS aCadOri, OpeDoc.OpeDoc_FeSelDig AS aSelDig, OpeDoc.OpeDoc_FeFec AS aFeFec, OpeDoc.OpeDoc_FeNumCer AS aFeNumCer, OpeDoc.OpeDoc_FeNumApr AS aFeNumApr, OpeDoc.OpeDoc_FeAnoApr AS aFeAnoApr, OpeDoc.OpeDoc_FeSer AS aFeSer, OpeDoc.OpeDoc_FeImp AS aFeImp, OpeDoc.OpeDoc_FeSta AS aFeSta, OpeDoc.OpeDoc_FeCanc AS aFeCanc, OpeDoc.OpeDoc_Uuid AS aUuid, OpeDoc.OpeDoc_FecCert AS aFecCert, OpeDoc.OpeDoc_Qrc AS aQrc, OpeDoc.OpeDoc_CadOriCerSat AS aCadOriCerSat, OpeDoc.OpeDoc_SelloSat AS aSelloSat, OpeDoc.OpeDoc_CertSat AS aCertSat, 0.00 AS aSubFac, 0.00 AS aSubNc, 0.00 AS aIvaDif, 0.00 AS aTotFacNc, OpeDoc.OpeDoc_RegFis AS aRegFis, OpeDoc.OpeDoc_ForPag AS aForPag, OpeDoc.OpeDoc_MetPag AS aMetPag, OpeDoc.OpeDoc_CtaPag AS aCtaPag, OpeDoc.OpeDoc_NumSuc AS aNumSuc, OpeDoc.OpeDoc_StaRem AS aStaRem, OpeDoc.OpeDoc_StaPagRem AS aStaPagRem, OpeDoc.OpeDoc_FacPagRem AS aFacPagRem, OpeDoc.OpeDoc_FecPagRem AS aFecPagRem, OpeDoc.OpeDoc_SubTot AS aSubTot FROM  OpeDoc INNER JOIN OpeAlm ON OpeDoc.OpeDoc_Alo = OpeAlm.OpeAlm_Clave LEFT OUTER JOIN OpeAge ON OpeDoc.OpeDoc_Age = OpeAge.OpeAge_Cve LEFT OUTER JOIN OpePrv ON OpeDoc.OpeDoc_Num = OpePrv.OpePrv_Cve";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeVta ADD OpeVta_NumSuc char(3)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwVta";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwVta AS SELECT OpeVta.OpeVta_Cve AS aCve, OpeVta.OpeVta_Pos AS aPos, OpePos.OpePos_Des AS aDpo, OpeVta.OpeVta_Plu AS aPlu, OpePlu.OpePlu_Nom AS aDpl, OpeVta.OpeVta_Loc AS aLoc, OpeLoc.OpeLoc_Des AS aDlo, OpeVta.OpeVta_Alm AS aAlm, OpeAlm.OpeAlm_Desc AS aDal, OpeVta.OpeVta_Can AS aCan, OpeVta.OpeVta_Imp AS aImp, OpeVta.OpeVta_Cto AS aCto, OpeVta.OpeVta_Dif AS aDif, OpeVta.OpeVta_Por AS aPor, OpeRec.OpeRec_Tip AS aTip, OpeTip.OpeTip_Des AS aDti, OpeIar.OpeIar_Sta AS aSta, OpeVta.OpeVta_Rec AS aRec, OpeVta.OpeVta_Aju AS aAju, OpeVta.OpeVta_Iva AS aIva, OpeVta.OpeVta_Imp - OpeVta.OpeVta_Aju - OpeVta.OpeVta_Iva AS aNet, OpeVta.OpeVta_Imp - OpeVta.OpeVta_Aju AS aCob, OpeVta.OpeVta_CtoAju AS aCaj, OpeVta.OpeVta_Upc AS aUpc, OpeVta.OpeVta_AjuTot AS aAjuTot, OpeVta.OpeVta_NumSuc AS aNumSuc FROM OpeVta INNER JOIN OpePlu ON OpeVta.OpeVta_Plu = OpePlu.OpePlu_Plu INNER JOIN OpeAlm ON OpeVta.OpeVta_Alm = OpeAlm.OpeAlm_Clave INNER JOIN OpePos ON OpeVta.OpeVta_Pos = OpePos.OpePos_Cve INNER JOIN OpeLoc ON OpeVta.OpeVta_Loc = OpeLoc.OpeLoc_Cve INNER JOIN OpeRec ON OpeVta.OpeVta_Rec = OpeRec.OpeRec_Cve INNER JOIN OpeTip ON OpeRec.OpeRec_Tip = OpeTip.OpeTip_Cve INNER JOIN OpeIar ON OpeVta.OpeVta_Cve = OpeIar.OpeIar_Cve";
				Actualiza_BDOpe();

				// This first vwAnvAnuTot2 selects from the vwAnv that exists before step 31, which
				// has no aNumSuc. Later in this step it is dropped and created again with aNumSuc,
				// once vwAnv has been rebuilt to provide that column. SUM(DISTINCT) adds each
				// distinct value once per group, so aPlu values 5, 5 and 7 give 12.
				strVersion = "CREATE VIEW vwAnvAnuTot2 AS SELECT MONTH(vwAnv.aFec) AS aMes, SUM(DISTINCT vwRotTot.aPlu) AS aPlu, SUM(DISTINCT vwAnv.aMnu) AS aMnu, SUM(vwAnv.aPmn) AS aPmn, SUM(vwAnv.aCan) AS aCan, SUM(vwAnv.aNet) AS aNet, MAX(vwAnv.aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(vwAnv.aAju) AS aAju, SUM(vwAnv.aImp) AS aImp, SUM(vwAnv.aCto) AS aCto, SUM(vwAnv.aDif) AS aDif, SUM(vwAnv.aPor) AS aPor, MAX(vwAnv.aIvn) AS aIvn, MAX(vwAnv.aTvn) AS aTvn, SUM(vwAnv.aIva) AS aIva, SUM(vwAnv.aCob) AS aCob, SUM(DISTINCT vwRotTot.aPer) AS aPer, vwRotTot.aPpe, vwRotTot.aCov, vwRotTot.aPre, vwRotTot.aCop, vwRotTot.aPop, vwRotTot.aCme, vwRotTot.aPme, vwRotTot.aPju, vwRotTot.aPfu, vwRotTot.aFug, COUNT(DISTINCT vwAnv.aFec) AS aDia FROM vwAnv INNER JOIN vwRotTot ON vwAnv.aFec = vwRotTot.aFec GROUP BY MONTH(vwAnv.aFec), vwRotTot.aCov, vwRotTot.aPre, vwRotTot.aCop, vwRotTot.aPpe, vwRotTot.aCme, vwRotTot.aPme, vwRotTot.aPju, vwRotTot.aPfu, vwRotTot.aFug, vwRotTot.aPop";
				Actualiza_BDOpe();

				// OpeAnv_NumSuc is added and set to strLoc in every row before vwAnv is dropped
				// and recreated to expose it as aNumSuc.
				strVersion = "ALTER TABLE OpeAnv ADD OpeAnv_NumSuc char(3)";
				Actualiza_BDOpe();

				strVersion = "UPDATE OpeAnv SET OpeAnv_NumSuc = " + PreparaStr(strLoc);
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwAnv";
				Actualiza_BDOpe();
				// vwAnv derives aCob as OpeAnv_Net plus OpeAnv_Iva, aImp as aCob plus OpeAnv_Aju,
				// aDif as OpeAnv_Net minus OpeAnv_Cto, and aTvn as OpeAnv_Vnc plus OpeAnv_Ivn. For
				// example, Net 100, Iva 16, Aju 4 and Cto 60 give aCob 116, aImp 120 and aDif 40.
				// aPmn, aPor and aTot are the constant 0.00.
				strVersion = "CREATE VIEW vwAnv AS SELECT TOP (100) PERCENT OpeAnv.OpeAnv_Fec AS aFec, OpeAnv.OpeAnv_Loc AS aLoc, OpeLoc.OpeLoc_Des AS ADlo, OpeAnv.OpeAnv_Tip AS aTip, OpeTip.OpeTip_Des AS aDti, OpeAnv.OpeAnv_Alm AS aAlm, OpeAlm.OpeAlm_Desc AS aDal, OpeAnv.OpeAnv_Plu AS aPlu, OpeAnv.OpeAnv_Mnu AS aMnu, 0.00 AS aPmn, OpeAnv.OpeAnv_Can AS aCan, OpeAnv.OpeAnv_Net AS aNet, OpeAnv.OpeAnv_Iva AS aIva, OpeAnv.OpeAnv_Net + OpeAnv.OpeAnv_Iva AS aCob, OpeAnv.OpeAnv_Aju AS aAju, OpeAnv.OpeAnv_Net + OpeAnv.OpeAnv_Iva + OpeAnv.OpeAnv_Aju AS aImp, OpeAnv.OpeAnv_Cto AS aCto, OpeAnv.OpeAnv_Net - OpeAnv.OpeAnv_Cto AS aDif, 0.00 AS aPor, OpeAnv.OpeAnv_Vnc AS aVnc, OpeAnv.OpeAnv_Ivn AS aIvn, OpeAnv.OpeAnv_Vnc + OpeAnv.OpeAnv_Ivn AS aTvn, 0.00 AS aTot, OpeAnv.OpeAnv_NumSuc AS aNumSuc FROM OpeAnv INNER JOIN OpeLoc ON OpeAnv.OpeAnv_Loc = OpeLoc.OpeLoc_Cve INNER JOIN OpeTip ON OpeAnv.OpeAnv_Tip = OpeTip.OpeTip_Cve INNER JOIN OpeAlm ON OpeAnv.OpeAnv_Alm = OpeAlm.OpeAlm_Clave ORDER BY aFec, aLoc, aTip";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeIar ADD OpeIar_NumSuc char(3)";
				Actualiza_BDOpe();

				// Dropping PK_OpeIar removes that primary key from OpeIar, so the table stops
				// rejecting duplicate key values. The statement names the constraint directly and
				// matches only a key with exactly that name.
				strVersion = "ALTER TABLE OpeIar DROP CONSTRAINT PK_OpeIar";
				Actualiza_BDOpe();

				strVersion = "UPDATE OpeIar SET OpeIar_NumSuc = " + PreparaStr(strLoc);
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwIar";
				Actualiza_BDOpe();
				// vwIar is rebuilt after OpeIar_NumSuc has been added and filled. Its three INNER
				// JOINs drop OpeIar rows without OpePos, OpeAlm or OpePlu matches.
				strVersion = "CREATE VIEW vwIar AS SELECT OpeIar.OpeIar_Cve AS aCve, OpeIar.OpeIar_Pos AS aPos, OpePos.OpePos_Des AS aDpo, OpeIar.OpeIar_Plu AS aPlu, OpePlu.OpePlu_Nom AS aDpl, OpeIar.OpeIar_Alm AS aAlm, OpeAlm.OpeAlm_Desc AS aDal, OpeIar.OpeIar_Sta AS aSta, OpeIar.OpeIar_NumSuc AS aNumSuc FROM   OpeIar INNER JOIN OpePos ON OpeIar.OpeIar_Pos = OpePos.OpePos_Cve INNER JOIN OpeAlm ON OpeIar.OpeIar_Alm = OpeAlm.OpeAlm_Clave INNER JOIN OpePlu ON OpeIar.OpeIar_Plu = OpePlu.OpePlu_Plu";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwAnvTot";
				Actualiza_BDOpe();
				// vwAnvTot, vwAnvLoc, vwAnvAlm, vwAnvTip and the vwAnvAnu views are all rebuilt
				// after vwAnv. Each adds vwAnv.aNumSuc to both its select list and its GROUP BY,
				// so totals are kept apart per aNumSuc value.
				strVersion = "CREATE VIEW vwAnvTot AS SELECT vwAnv.aFec, vwRotTot.aPlu, vwRotTot.aMnu, SUM(vwAnv.aPmn) AS aPmn, SUM(vwAnv.aCan) AS aCan, SUM(vwAnv.aNet) AS aNet, MAX(vwAnv.aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(vwAnv.aAju) AS aAju, SUM(vwAnv.aImp) AS aImp, SUM(vwAnv.aCto) AS aCto, SUM(vwAnv.aDif) AS aDif, SUM(vwAnv.aPor) AS aPor, MAX(vwAnv.aIvn) AS aIvn, MAX(vwAnv.aTvn) AS aTvn, SUM(vwAnv.aIva) AS aIva, SUM(vwAnv.aCob) AS aCob, vwRotTot.aPer, 0.00 AS aPpe, vwAnv.aNumSuc FROM vwAnv INNER JOIN vwRotTot ON vwAnv.aFec = vwRotTot.aFec GROUP BY vwAnv.aFec, vwRotTot.aPlu, vwRotTot.aMnu, vwRotTot.aPer, vwAnv.aNumSuc";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwAnvLoc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAnvLoc AS SELECT aFec, aLoc, ADlo, SUM(DISTINCT aPlu) AS aPlu, SUM(DISTINCT aMnu) AS aMnu, SUM(aPmn) AS aPmn, SUM(aCan) AS aCan, SUM(aNet) AS aNet, MAX(aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(aAju) AS aAju, SUM(aImp) AS aImp, SUM(aCto) AS aCto, SUM(aDif) AS aDif, SUM(aPor) AS aPor, MAX(aIvn) AS aIvn, MAX(aTvn) AS aTvn, SUM(aIva) AS aIva, SUM(aCob) AS aCob, aNumSuc FROM vwAnv GROUP BY aFec, aLoc, ADlo, aNumSuc";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwAnvAlm";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAnvAlm AS SELECT aFec, aAlm, aDal, SUM(DISTINCT aPlu) AS aPlu, SUM(DISTINCT aMnu) AS aMnu, SUM(aPmn) AS aPmn, SUM(aCan) AS aCan, SUM(aNet) AS aNet, MAX(aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(aAju) AS aAju, SUM(aImp) AS aImp, SUM(aCto) AS aCto, SUM(aDif) AS aDif, SUM(aPor) AS aPor, MAX(aIvn) AS aIvn, MAX(aTvn) AS aTVn, SUM(aIva) AS aIva, SUM(aCob) AS aCob, aNumSuc FROM vwAnv GROUP BY aFec, aAlm, aDal, aNumSuc";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwAnvTip";
				Actualiza_BDOpe();
				// vwAnvTip joins vwRot on both aFec and aTip, whereas vwAnvTot joins vwRotTot on
				// aFec alone.
				strVersion = "CREATE VIEW vwAnvTip AS SELECT vwAnv.aFec, vwAnv.aTip, vwAnv.aDti, vwRot.aPlu, vwRot.aMnu, SUM(vwAnv.aPmn) AS aPmn, SUM(vwAnv.aCan) AS aCan, SUM(vwAnv.aNet) AS aNet, MAX(vwAnv.aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(vwAnv.aAju) AS aAju, SUM(vwAnv.aImp) AS aImp, SUM(vwAnv.aCto) AS aCto, SUM(vwAnv.aDif) AS aDif, SUM(vwAnv.aPor) AS aPor, MAX(vwAnv.aIvn) AS aIvn, MAX(vwAnv.aTvn) AS aTVn, SUM(vwAnv.aIva) AS aIva, SUM(vwAnv.aCob) AS aCob, SUM(DISTINCT vwRot.aPer) AS aPer, 0.00 AS aPpe, vwAnv.aNumSuc FROM vwAnv INNER JOIN vwRot ON vwAnv.aFec = vwRot.aFec AND vwAnv.aTip = vwRot.aTip GROUP BY vwAnv.aFec, vwAnv.aTip, vwAnv.aDti, vwRot.aPlu, vwRot.aMnu, vwAnv.aNumSuc";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwAnvAnuTot2";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAnvAnuTot2 AS SELECT MONTH(vwAnv.aFec) AS aMes, SUM(DISTINCT vwRotTot.aPlu) AS aPlu, SUM(DISTINCT vwAnv.aMnu) AS aMnu, SUM(vwAnv.aPmn) AS aPmn, SUM(vwAnv.aCan) AS aCan, SUM(vwAnv.aNet) AS aNet, MAX(vwAnv.aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(vwAnv.aAju) AS aAju, SUM(vwAnv.aImp) AS aImp, SUM(vwAnv.aCto) AS aCto, SUM(vwAnv.aDif) AS aDif, SUM(vwAnv.aPor) AS aPor, MAX(vwAnv.aIvn) AS aIvn, MAX(vwAnv.aTvn) AS aTvn, SUM(vwAnv.aIva) AS aIva, SUM(vwAnv.aCob) AS aCob, SUM(DISTINCT vwRotTot.aPer) AS aPer, vwRotTot.aPpe, vwRotTot.aCov, vwRotTot.aPre, vwRotTot.aCop, vwRotTot.aPop, vwRotTot.aCme, vwRotTot.aPme, vwRotTot.aPju, vwRotTot.aPfu, vwRotTot.aFug, COUNT(DISTINCT vwAnv.aFec) AS aDia, vwAnv.aNumSuc FROM vwAnv INNER JOIN vwRotTot ON vwAnv.aFec = vwRotTot.aFec GROUP BY MONTH(vwAnv.aFec), vwRotTot.aCov, vwRotTot.aPre, vwRotTot.aCop, vwRotTot.aPpe, vwRotTot.aCme, vwRotTot.aPme, vwRotTot.aPju, vwRotTot.aPfu, vwRotTot.aFug, vwRotTot.aPop, vwAnv.aNumSuc";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwAnvAnuLoc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAnvAnuLoc AS SELECT MONTH(aFec) AS aMes, aLoc, ADlo, SUM(DISTINCT aPlu) AS aPlu, SUM(DISTINCT aMnu) AS aMnu, SUM(aPmn) AS aPmn, SUM(aCan) AS aCan, SUM(aNet) AS aNet, MAX(aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(aAju) AS aAju, SUM(aImp) AS aImp, SUM(aCto) AS aCto, SUM(aDif) AS aDif, SUM(aPor) AS aPor, MAX(aIvn) AS aIvn, MAX(aTvn) AS aTvn, SUM(aIva) AS aIva, SUM(aCob) AS aCob, aNumSuc FROM vwAnv GROUP BY MONTH(aFec), aLoc, ADlo, aNumSuc";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwAnvAnuAlm";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAnvAnuAlm AS SELECT MONTH(aFec) AS aMes, aAlm, aDal, SUM(DISTINCT aPlu) AS aPlu, SUM(DISTINCT aMnu) AS aMnu, SUM(aPmn) AS aPmn, SUM(aCan) AS aCan, SUM(aNet) AS aNet, MAX(aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(aAju) AS aAju, SUM(aImp) AS aImp, SUM(aCto) AS aCto, SUM(aDif) AS aDif, SUM(aPor) AS aPor, MAX(aIvn) AS aIvn, MAX(aTVn) AS aTVn, SUM(aIva) AS aIva, SUM(aCob) AS aCob, aNumSuc FROM vwAnv GROUP BY MONTH(aFec), aAlm, aDal, aNumSuc";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwAnvAnuTip";
				Actualiza_BDOpe();
				// vwAnvAnuTip takes aPlu as the AVG of vwRotTotTip.aPlu per group, so values 10
				// and 14 give 12. vwAnvAnuTot below uses a plain SUM of vwRotTot.aPlu, and
				// vwAnvAnuTot2 uses SUM(DISTINCT).
				strVersion = "CREATE VIEW vwAnvAnuTip AS SELECT MONTH(vwAnv.aFec) AS aMes, vwAnv.aTip, vwAnv.aDti, AVG(vwRotTotTip.aPlu) AS aPlu, SUM(DISTINCT vwAnv.aMnu) AS aMnu, SUM(vwAnv.aPmn) AS aPmn, SUM(vwAnv.aCan) AS aCan, SUM(vwAnv.aNet) AS aNet, MAX(vwAnv.aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(vwAnv.aAju) AS aAju, SUM(vwAnv.aImp) AS aImp, SUM(vwAnv.aCto) AS aCto, SUM(vwAnv.aDif) AS aDif, SUM(vwAnv.aPor) AS aPor, MAX(vwAnv.aIvn) AS aIvn, MAX(vwAnv.aTvn) AS aTVn, SUM(vwAnv.aIva) AS aIva, SUM(vwAnv.aCob) AS aCob, SUM(DISTINCT vwRotTotTip.aPer) AS aPer, vwRotTotTip.aPpe, vwRotTotTip.aCov, vwRotTotTip.aPre, vwRotTotTip.aCop, vwRotTotTip.aPop, vwRotTotTip.aCme, vwRotTotTip.aPme, vwRotTotTip.aPju, vwRotTotTip.aPfu, vwRotTotTip.aFug, COUNT(DISTINCT vwAnv.aFec) AS aDia, vwAnv.aNumSuc FROM vwAnv INNER JOIN vwRotTotTip ON vwAnv.aFec = vwRotTotTip.aFec AND vwAnv.aTip = vwRotTotTip.aTip GROUP BY MONTH(vwAnv.aFec), vwAnv.aTip, vwAnv.aDti, vwRotTotTip.aPpe, vwRotTotTip.aPre, vwRotTotTip.aCop, vwRotTotTip.aPop, vwRotTotTip.aCme, vwRotTotTip.aPme, vwRotTotTip.aPju, vwRotTotTip.aPfu, vwRotTotTip.aFug, vwRotTotTip.aCov, vwAnv.aNumSuc";
				Actualiza_BDOpe();

				strVersion = "DROP VIEW vwAnvAnuTot";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwAnvAnuTot AS SELECT MONTH(vwAnv.aFec) AS aMes, SUM(vwRotTot.aPlu) AS aPlu, SUM(DISTINCT vwAnv.aMnu) AS aMnu, SUM(vwAnv.aPmn) AS aPmn, SUM(vwAnv.aCan) AS aCan, SUM(vwAnv.aNet) AS aNet, MAX(vwAnv.aVnc) AS aVnc, SUM(0.00) AS aNe2, SUM(0.00) AS aIvt, SUM(0.00) AS aCot, SUM(0.00) AS aBru, SUM(vwAnv.aAju) AS aAju, SUM(vwAnv.aImp) AS aImp, SUM(vwAnv.aCto) AS aCto, SUM(vwAnv.aDif) AS aDif, SUM(vwAnv.aPor) AS aPor, MAX(vwAnv.aIvn) AS aIvn, MAX(vwAnv.aTvn) AS aTvn, SUM(vwAnv.aIva) AS aIva, SUM(vwAnv.aCob) AS aCob, SUM(vwRotTot.aPer) AS aPer, vwRotTot.aPpe, vwRotTot.aCov, vwRotTot.aPre, vwRotTot.aCop, vwRotTot.aPop, vwRotTot.aCme, vwRotTot.aPme, vwRotTot.aPju, vwRotTot.aPfu, vwRotTot.aFug, COUNT(DISTINCT vwAnv.aFec) AS aDia, vwAnv.aNumSuc FROM vwAnv INNER JOIN vwRotTot ON vwAnv.aFec = vwRotTot.aFec GROUP BY MONTH(vwAnv.aFec), vwRotTot.aCov, vwRotTot.aPre, vwRotTot.aCop, vwRotTot.aPpe, vwRotTot.aCme, vwRotTot.aPme, vwRotTot.aPju, vwRotTot.aPfu, vwRotTot.aFug, vwRotTot.aPop, vwAnv.aNumSuc";
				Actualiza_BDOpe();

				// Alta_De_UrlAsignado is the last call of step 31 and runs after every table and
				// view of the step exists. Only after it returns is the flag set.
				Alta_De_UrlAsignado();
				strVector = strVector.Remove(31-1, 1).Insert(31-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 32, 1)== "0") {
				// Step 32 widens OpeMov_Uni and three OpeIns price columns to six decimals.
				// decimal(18,6) holds at most 12 digits before the point, and the server refuses
				// the change if an existing value needs more.
				strVersion = "ALTER TABLE OpeMov ALTER COLUMN OpeMov_Uni decimal (18,6)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpeIns ALTER COLUMN OpeIns_Pve decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ALTER COLUMN OpeIns_Pre decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ALTER COLUMN OpeIns_Pes decimal (18,6)";
				Actualiza_BDOpe();
				strVector = strVector.Remove(32-1, 1).Insert(32-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 33, 1)== "0") {
				// Step 33 adds OpeDoc_RetIsr, OpeDoc_RetIva and OpeDoc_TipFac along with
				// same-suffix OpePrm columns. It rebuilds vwDoc and vwDocCli to list the three
				// OpeDoc ones.
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_RetIsr decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_RetIva decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeDoc ADD OpeDoc_TipFac char(1)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_TipFac char(1)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_RetIsr decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_RetIva decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CtaIsrRet char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NomCtaIsrRet char(100)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CtaIvaRet char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NomCtaIvaRet char(100)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwDoc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwDoc AS SELECT OpeDoc.OpeDoc_Cve AS aCve, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Dsc AS aDsc, OpeDoc.OpeDoc_Tca AS aTca,  OpeDoc.OpeDoc_Ies AS aIes, OpeDoc.OpeDoc_Iva AS aIva, OpeDoc.OpeDoc_Mon AS aMon, OpeDoc.OpeDoc_Ped AS aPed, OpeDoc.OpeDoc_Fei AS aFei, OpeDoc.OpeDoc_Adu AS aAdu, 0.00 AS aSub, 0.00 AS aTot, OpeDoc.OpeDoc_Tiv AS aTiv, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, OpeDoc.OpeDoc_Pol AS aPol, OpePrv.OpePrv_Cta AS aCta, OpePrv.OpePrv_CtaNom AS aNoc, OpeDoc.OpeDoc_Hoj AS aHoj, OpeDoc.OpeDoc_Ord AS aOrd, OpeDoc.OpeDoc_Age AS aAge, OpeDoc.OpeDoc_Cc AS aCc, OpeAge.OpeAge_Nom AS aNag, OpeAlm.OpeAlm_Desc AS aNalm, OpeDoc.OpeDoc_FePed AS aFePed, OpeDoc.OpeDoc_FeFei AS aFeFei, OpeDoc.OpeDoc_FeAdu AS aFeAdu, OpeDoc.OpeDoc_FeCadOri AS aCadOri, OpeDoc.OpeDoc_FeSelDig AS aSelDig, OpeDoc.OpeDoc_FeFec AS aFeFec, OpeDoc.OpeDoc_FeNumCer AS aFeNumCer, OpeDoc.OpeDoc_FeNumApr AS aFeNumApr, OpeDoc.OpeDoc_FeAnoApr AS aFeAnoApr, OpeDoc.OpeDoc_FeSer AS aFeSer, OpeDoc.OpeDoc_FeImp AS aFeImp, OpeDoc.OpeDoc_FeSta AS aFeSta, OpeDoc.OpeDoc_FeCanc AS aFeCanc, OpeDoc.OpeDoc_Uuid AS aUuid, OpeDoc.OpeDoc_FecCert AS aFecCert, OpeDoc.OpeDoc_Qrc AS aQrc, OpeDoc.OpeDoc_CadOriCerSat AS aCadOriCerSat, OpeDoc.OpeDoc_SelloSat AS aSelloSat, OpeDoc.OpeDoc_CertSat AS aCertSat, 0.00 AS aSubFac, 0.00 AS aSubNc, 0.00 AS aIvaDif, 0.00 AS aTotFacNc, OpeDoc.OpeDoc_RegFis AS aRegFis, OpeDoc.OpeDoc_ForPag AS aForPag, OpeDoc.OpeDoc_MetPag AS aMetPag, OpeDoc.OpeDoc_CtaPag AS aCtaPag, OpeDoc.OpeDoc_NumSuc AS aNumSuc, OpeDoc.OpeDoc_StaRem AS aStaRem, OpeDoc.OpeDoc_StaPagRem AS aStaPagRem, OpeDoc.OpeDoc_FacPagRem AS aFacPagRem, OpeDoc.OpeDoc_FecPagRem AS aFecPagRem, OpeDoc.OpeDoc_SubTot AS aSubTot, OpeDoc.OpeDoc_RetIsr AS aRetIsr, OpeDoc.OpeDoc_RetIva AS aRetIva, OpeDoc.OpeDoc_TipFac AS aTipFac FROM  OpeDoc INNER JOIN OpeAlm ON OpeDoc.OpeDoc_Alo = OpeAlm.OpeAlm_Clave LEFT OUTER JOIN OpeAge ON OpeDoc.OpeDoc_Age = OpeAge.OpeAge_Cve LEFT OUTER JOIN OpePrv ON OpeDoc.OpeDoc_Num = OpePrv.OpePrv_Cve";
				Actualiza_BDOpe();


				strVersion = "DROP VIEW vwDocCli";
				Actualiza_BDOpe();
				// vwDocCli repeats the opening columns of vwDoc but LEFT OUTER joins OpeCli
				// instead of OpePrv, matching OpeDoc_Num against OpeCli_Cve. It has no OpeAlm
				// join, so every OpeDoc row is listed.
				strVersion = "CREATE VIEW vwDocCli AS SELECT OpeDoc.OpeDoc_Cve AS aCve, OpeDoc.OpeDoc_Tip AS aTip, OpeDoc.OpeDoc_Num AS aNum, OpeDoc.OpeDoc_Fac AS aFac, OpeDoc.OpeDoc_Nom AS aNom, OpeDoc.OpeDoc_Alo AS aAlo, OpeDoc.OpeDoc_Ald AS aAld, OpeDoc.OpeDoc_Fec AS aFec, OpeDoc.OpeDoc_Dsc AS aDsc, OpeDoc.OpeDoc_Tca AS aTca, OpeDoc.OpeDoc_Ies AS aIes, OpeDoc.OpeDoc_Iva AS aIva, OpeDoc.OpeDoc_Mon AS aMon, OpeDoc.OpeDoc_Ped AS aPed, OpeDoc.OpeDoc_Fei AS aFei, OpeDoc.OpeDoc_Adu AS aAdu, 0.00 AS aSub, 0.00 AS aTot, OpeDoc.OpeDoc_Tiv AS aTiv, OpeCli.OpeCli_Gpo AS aGpo, OpeCli.OpeCli_Sel AS aSel, OpeDoc.OpeDoc_Pol AS aPol, OpeCli.OpeCli_Cta AS aCta, OpeCli.OpeCli_CtaNom AS aNoc, OpeDoc.OpeDoc_RetIsr AS aRetIsr, OpeDoc.OpeDoc_RetIva AS aRetIva, OpeDoc.OpeDoc_TipFac AS aTipFac FROM  OpeDoc LEFT OUTER JOIN OpeCli ON OpeDoc.OpeDoc_Num = OpeCli.OpeCli_Cve";
				Actualiza_BDOpe();
				// Alta_De_Combos2 runs after this step's schema changes and before its flag
				// update.
				Alta_De_Combos2();
				strVector = strVector.Remove(33-1, 1).Insert(33-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 34, 1)== "0") {
				// vwIfiGpoAlm and vwCifGpoAlm expose the thirteen numbered columns 00 to 12 of
				// OpeIfi and OpeCif under the fixed aliases Ini, Ene, Feb and so on through Dic.
				// Each view keeps only rows whose Ins matches an OpeIns_Cve.
				strVersion = "CREATE VIEW vwIfiGpoAlm AS SELECT OpeIfi.OpeIfi_Ins AS aIns, OpeIfi.OpeIfi_Alm AS aAlm, OpeIns.OpeIns_Des AS aDes, OpeIns.OpeIns_Gpo AS aGpo, OpeIfi.OpeIfi_00 AS Ini, OpeIfi.OpeIfi_01 AS Ene, OpeIfi.OpeIfi_02 AS Feb, OpeIfi.OpeIfi_03 AS Mar, OpeIfi.OpeIfi_04 AS Abr, OpeIfi.OpeIfi_05 AS May, OpeIfi.OpeIfi_06 AS Jun, OpeIfi.OpeIfi_07 AS Jul, OpeIfi.OpeIfi_08 AS Ago, OpeIfi.OpeIfi_09 AS Sep, OpeIfi.OpeIfi_10 AS Oct, OpeIfi.OpeIfi_11 AS Nov, OpeIfi.OpeIfi_12 AS Dic FROM  OpeIfi INNER JOIN OpeIns ON OpeIfi.OpeIfi_Ins = OpeIns.OpeIns_Cve";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCifGpoAlm AS SELECT OpeCif.OpeCif_Ins AS aIns, OpeCif.OpeCif_Alm AS aAlm, OpeIns.OpeIns_Des AS aDes, OpeIns.OpeIns_Gpo AS aGpo, OpeCif.OpeCif_00 AS Ini, OpeCif.OpeCif_01 AS Ene, OpeCif.OpeCif_02 AS Feb, OpeCif.OpeCif_03 AS Mar, OpeCif.OpeCif_04 AS Abr, OpeCif.OpeCif_05 AS May, OpeCif.OpeCif_06 AS Jun, OpeCif.OpeCif_07 AS Jul, OpeCif.OpeCif_08 AS Ago, OpeCif.OpeCif_09 AS Sep, OpeCif.OpeCif_10 AS Oct, OpeCif.OpeCif_11 AS Nov, OpeCif.OpeCif_12 AS Dic FROM  OpeCif INNER JOIN OpeIns ON OpeCif.OpeCif_Ins = OpeIns.OpeIns_Cve";
				Actualiza_BDOpe();

				// OpeRep2 is keyed by a two-character OpeRep2_Pos, so it holds at most one row per
				// position value.
				strVersion = "CREATE TABLE OpeRep2 (OpeRep2_Pos char(2) NOT NULL, OpeRep2_Gpo char(3), OpeRep2_Tit char(30), PRIMARY KEY (OpeRep2_Pos))";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwRep2 AS SELECT OpeRep2_Pos AS aPos, OpeRep2_Gpo AS aGpo, OpeRep2_Tit AS aTit FROM OpeRep2";
				Actualiza_BDOpe();

				// vwCbc is rebuilt to add aImp as the constant 0.00. Step 35 drops and recreates
				// it again with the same definition.
				strVersion = "DROP VIEW vwCbc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCbc AS SELECT OpeCbc_Cve AS aCve, OpeCbc_Des AS aDes, 0.00 AS aImp, OpeCbc_Tc AS aTc, OpeCbc_Sta AS aSta FROM OpeCbc";
				Actualiza_BDOpe();
				strVector = strVector.Remove(34-1, 1).Insert(34-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 35, 1)== "0") {
				// OpeSatBan is created before Alta_BancosSat is called, and vwSatBan is created
				// after it. This is the same table, call, view order used for OpeCmb.
				strVersion = "CREATE TABLE OpeSatBan (OpeSatBan_Cve char(3) NOT NULL, OpeSatBan_Nom char(80), PRIMARY KEY (OpeSatBan_Cve))";
				Actualiza_BDOpe();

				Alta_BancosSat();
				strVersion = "CREATE VIEW vwSatBan AS SELECT OpeSatBan_Cve AS aCve, OpeSatBan_Nom AS aNom FROM OpeSatBan";
				Actualiza_BDOpe();

				// Five OpePrv columns are added, and vwPrv is rebuilt to append them, with
				// OpePrv_Ct3Nom appearing as aNo3.
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_BcoSat char(3)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_CtaBanSat char(20)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Fam char(3)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Ct3 char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrv ADD OpePrv_Ct3Nom char(100)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwPrv";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwPrv AS SELECT OpePrv.OpePrv_Cve AS aCve, OpePrv.OpePrv_Rfc AS aRfc, OpePrv.OpePrv_Nom AS aNom, OpePrv.OpePrv_Dom AS aDom, OpePrv.OpePrv_Col AS aCol, OpePrv.OpePrv_Ciu AS aCiu, OpeCiu.OpeCiu_Ciu AS aNci, OpePrv.OpePrv_Tel AS aTel, OpePrv.OpePrv_Fax AS aFax, OpePrv.OpePrv_Ema AS aEma, OpePrv.OpePrv_Fol AS aFol, OpePrv.OpePrv_Cur AS aCur, OpePrv.OpePrv_Gpo AS aGpo, OpePrv.OpePrv_Sel AS aSel, OpePrv.OpePrv_Tte AS aTte, OpePrv.OpePrv_Top AS aTop, OpePrv.OpePrv_Cta AS aCta, OpePrv.OpePrv_CtaNom AS aNoc, OpePrv.OpePrv_Ct2 AS aCt2, OpePrv.OpePrv_Ct2Nom AS aNo2, OpePrv.OpePrv_Cp AS aCp, OpePrv.OpePrv_Zon AS aZon, OpePrv.OpePrv_NomCom AS aNomCom, OpePrv.OpePrv_TabPre AS aTabPre, OpePrv.OpePrv_Dsc AS aDsc, OpePrv.OpePrv_Dia AS aDia, OpePrv.OpePrv_Cre AS aCre, OpePrv.OpePrv_Pai AS aPai, OpePrv.OpePrv_Nac AS aNac, OpePrv.OpePrv_CC AS aCC, OpePrv.OpePrv_BcoSat AS aBcoSat, OpePrv.OpePrv_CtaBanSat AS aCtaBanSat, OpePrv.OpePrv_Fam AS aFam, OpePrv.OpePrv_Ct3 AS aCt3, OpePrv.OpePrv_Ct3Nom AS aNo3 FROM OpePrv INNER JOIN OpeCiu ON OpePrv.OpePrv_Ciu = OpeCiu.OpeCiu_Cve";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Fam char(3)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeIns ADD OpeIns_Iesp char(2)";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwIns";
				Actualiza_BDOpe();
				// vwIns is rebuilt with the OpeIns columns added in steps 18, 22, 23 and in this
				// step. The alias for OpeIns_CtaCntCom is spelled aClaCntCom, and code that reads
				// it must use that exact name.
				strVersion = "CREATE VIEW vwIns AS SELECT OpeIns.OpeIns_Cve AS aCve, LEFT(OpeIns.OpeIns_Cve, 1) AS aTip, OpeIns.OpeIns_Des AS aDes, OpeIns.OpeIns_Pco AS aPco, OpeIns.OpeIns_Uco AS aUco, OpeIns.OpeIns_Pan AS aPan, OpeIns.OpeIns_Uan AS aUan, OpeIns.OpeIns_Fco AS aFco, OpeIns.OpeIns_Fec AS aFec, OpeIns.OpeIns_Prv AS aPrv, OpeIns.OpeIns_Upc AS aUpc, OpeIns.OpeIns_Gpo AS aGpo, OpeIns.OpeIns_Sel AS aSel, OpeIns.OpeIns_Img AS aImg, CAST('' AS Image) AS aJpg, LEFT(OpeIns.OpeIns_Cve, 1) AS aSup, OpeIns.OpeIns_Iva AS aIva, OpeIns.OpeIns_Spo AS aSpo, OpeIns.OpeIns_Vcr AS aVcr, OpeIns.OpeIns_Min AS aMin, OpeIns.OpeIns_Max AS aMax, OpeIns.OpeIns_Pve AS aPve, OpeIns.OpeIns_Pre AS aPre, OpeIns.OpeIns_Pes AS aPes, OpeIns.OpeIns_Pr4 AS aPr4, OpeIns.OpeIns_Pr5 AS aPr5, OpeIns.OpeIns_Pov AS aPov, OpeIns.OpeIns_Por AS aPor, OpeIns.OpeIns_Poe AS aPoe, OpeIns.OpeIns_Po4 AS aPo4, OpeIns.OpeIns_Po5 AS aPo5, OpeIns.OpeIns_Ped AS aPed, OpeIns.OpeIns_Cd0 AS aCd0, OpeIns.OpeIns_Pd1 AS aPd1, OpeIns.OpeIns_Pd2 AS aPd2, OpeIns.OpeIns_Pd3 AS aPd3, OpeIns.OpeIns_Pd4 AS aPd4, OpeIns.OpeIns_Pd5 AS aPd5, OpeIns.OpeIns_Tca AS aTca, OpeIns.OpeIns_Emp AS aEmp, OpeIns.OpeIns_Uem AS aUem, OpeIns.OpeIns_Aci AS aAci, OpeIns.OpeIns_Acc AS aAcc, OpeIns.OpeIns_CtaCntCom AS aClaCntCom, OpeIns.OpeIns_CtaCntVta AS aCtaCntVta, OpeIns.OpeIns_Fam AS aFam, OpeIns.OpeIns_Iesp AS aIesp  FROM OpeIns INNER JOIN OpeTip ON OpeIns.OpeIns_Tip = OpeTip.OpeTip_Cve";
				Actualiza_BDOpe();

				// OpeIesp keys on the same char(2) width as OpeIns_Iesp.
				strVersion = "CREATE TABLE OpeIesp (OpeIesp_Cve char(2) NOT NULL, OpeIesp_Por decimal (18,4), PRIMARY KEY (OpeIesp_Cve))";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwIesp AS SELECT OpeIesp_Cve AS aCve, OpeIesp_Por AS aPor FROM OpeIesp";
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwCbc";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCbc AS SELECT OpeCbc_Cve AS aCve, OpeCbc_Des AS aDes, 0.00 AS aImp, OpeCbc_Tc AS aTc, OpeCbc_Sta AS aSta FROM OpeCbc";
				Actualiza_BDOpe();
				// Alta_Cobros runs after vwCbc has been rebuilt and before vwRep2 is dropped and
				// recreated.
				Alta_Cobros();
				strVersion = "DROP VIEW vwRep2";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwRep2 AS SELECT OpeRep2_Pos AS aPos, OpeRep2_Gpo AS aGpo, OpeRep2_Tit AS aTit FROM OpeRep2";
				Actualiza_BDOpe();
				strVector = strVector.Remove(35-1, 1).Insert(35-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 36, 1)== "0") {
				// Step 36 adds OpeCli_BcoSat and OpeCli_CtaBanSat, with the widths used for the
				// matching OpePrv pair in step 35.
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_BcoSat char(3)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_CtaBanSat char(20)";
				Actualiza_BDOpe();
				// OpeDoc_Tca and OpePrm_Tca become decimal(18,5), which leaves 13 digits before
				// the point. An existing value that does not fit makes the server refuse the
				// change.
				strVersion = "ALTER TABLE OpeDoc ALTER COLUMN OpeDoc_Tca decimal (18,5)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ALTER COLUMN OpePrm_Tca decimal (18,5)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpeCli ADD OpeCli_EnvEma char(1)";
				Actualiza_BDOpe();
				// This UPDATE has no WHERE clause, so every OpeCli row gets OpeCli_EnvEma set to
				// '1' right after the column is added. vwCli is then rebuilt to list it last.
				strVersion = "UPDATE OpeCli SET OpeCli_EnvEma = " + PreparaStr("1");
				Actualiza_BDOpe();
				strVersion = "DROP VIEW vwCli";
				Actualiza_BDOpe();
				strVersion = "CREATE VIEW vwCli AS SELECT OpeCli.OpeCli_Cve AS aCve, OpeCli.OpeCli_Rfc AS aRfc, OpeCli.OpeCli_Nom AS aNom, OpeCli.OpeCli_Dom AS aDom, OpeCli.OpeCli_Col AS aCol, OpeCli.OpeCli_Ciu AS aCiu, OpeCiu.OpeCiu_Ciu AS aNoc, OpeCiu.OpeCiu_Edo AS aEdo, OpeCiu.OpeCiu_Pai AS aPai, OpeCli.OpeCli_Cp AS aCp, OpeCli.OpeCli_Tel AS aTel, OpeCli.OpeCli_Fax AS aFax, OpeCli.OpeCli_Ema AS aEma, OpeCli.OpeCli_Fol AS aFol, OpeCli.OpeCli_Cur AS aCur, OpeCli.OpeCli_Gpo AS aGpo, OpeCli.OpeCli_Sel AS aSel, OpeCli.OpeCli_Tte AS aTte, OpeCli.OpeCli_Top AS aTop, OpeCli.OpeCli_Cta AS aCta, OpeCli.OpeCli_CtaNom AS aCtaNom, OpeCli.OpeCli_Ct2 AS aCt2, OpeCli.OpeCli_Ct2Nom AS aCt2Nom, OpeCli.OpeCli_TabPre AS aTabPre, OpeCli.OpeCli_Dsc AS aDsc, OpeCli.OpeCli_Dia AS aDia, OpeCli.OpeCli_Cre AS aCre, OpeCli.OpeCli_Zon AS aZon, OpeCli.OpeCli_NomCom AS aNomCom, OpeCli.OpeCli_Num AS aNum, OpeCli.OpeCli_Mun AS aMun, OpeCli.OpeCli_CC AS aCC, OpeCli.OpeCli_Fam AS aFam, OpeCli.OpeCli_BcoSat AS aBcoSat, OpeCli.OpeCli_CtaBanSat AS aCtaBanSat, OpeCli.OpeCli_EnvEma AS aEnvEma FROM OpeCli INNER JOIN OpeCiu ON OpeCli.OpeCli_Ciu = OpeCiu.OpeCiu_Cve";
				Actualiza_BDOpe();
				strVector = strVector.Remove(36-1, 1).Insert(36-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}

			Leer_TablaVersion();

			if (Strings.Mid(strVector, 37, 1)== "0") {

				// Step 37 adds further OpePrm columns, fills OpeCli_EnvEma where it is NULL, adds
				// OpeFol_FolEti and creates sp_FolioEti.
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CtaIsrRetComp char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NomCtaIsrRetComp char(100)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_CtaIvaRetComp char(19)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_NomCtaIvaRetComp char(100)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_PorcDesp decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_PorcRecRes decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_PorcFlet decimal (18,6)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_TipFacComp char(1)";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_IdeCli char(5)";
				Actualiza_BDOpe();
				strVersion = "ALTER TABLE OpePrm ADD OpePrm_IdePrv char(5)";
				Actualiza_BDOpe();

				// Only rows where OpeCli_EnvEma IS NULL are changed. Rows already holding a value,
				// such as the '1' written in step 36, keep it.
				strVersion = "UPDATE OpeCli SET OpeCli_EnvEma = " + PreparaStr("1") + " WHERE OpeCli_EnvEma IS NULL";
				Actualiza_BDOpe();

				strVersion = "ALTER TABLE OpePrm ADD OpePrm_PrmVarios text";
				Actualiza_BDOpe();



				// OpeFol_FolEti is added and then set to 0 in every OpeFol row. The value is sent
				// as a string through PreparaStr, and the server converts it to int.
				strVersion = "ALTER TABLE OpeFol ADD OpeFol_FolEti int ";
				Actualiza_BDOpe();
				strVersion = "UPDATE OpeFol SET OpeFol_FolEti = " + PreparaStr("0");
				Actualiza_BDOpe();

				// sp_FolioEti increments OpeFol_FolEti and reads it back inside one SERIALIZABLE
				// transaction, so the SELECT returns the value this call wrote. Neither the UPDATE
				// nor the SELECT has a WHERE clause. With several OpeFol rows each one is
				// incremented and all are returned; with one row holding 41 the result is 42.
				strVersion = "CREATE PROCEDURE [dbo].[sp_FolioEti] AS Declare @New_Folio as int SET TRANSACTION ISOLATION LEVEL SERIALIZABLE BEGIN TRANSACTION UPDATE OpeFol SET OpeFol_FolEti =  OpeFol_FolEti+1 SELECT OpeFol_FolEti FROM OpeFol COMMIT TRANSACTION";
				Actualiza_BDOpe();
				strVector = strVector.Remove(37-1, 1).Insert(37-1, "1");
				strVersion = "UPDATE OpeVersion SET OpeVersion_Vector = " + PreparaStr(strVector);
				Actualiza_BDOpe();
			}
			// Validar_Version runs once after the last step, whichever steps ran in this call.
			Validar_Version();
		}
	}
}
