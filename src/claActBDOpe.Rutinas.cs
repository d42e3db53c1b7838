/*
 * Helpers that bring an Ope database up to date one statement at a time. Each step puts its SQL
 * into strVersion and then calls Actualiza_BDOpe, so strVersion must be set first. Actualiza_BDOpe
 * opens a fresh connection, runs the statement and ignores a server rejection. Reads go through
 * Leer_Dato, which returns null for a missing table or an empty result. Progress lives in the
 * 100-character OpeVersion_Vector; Validar_Version treats any of its first 37 positions that isn't
 * "1" as an unfinished step.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace dllActualizaBDOpe
{
	public partial class claActBDOpe {

		/// <summary>
		/// Every method opens and disposes its own connection from this string, so no two
		/// statements share a connection or transaction.
		/// </summary>
		private string strConexion;
		/// <summary>
		/// Holds the statement Actualiza_BDOpe runs next; each insert loop overwrites it before
		/// every call.
		/// </summary>
		private string strVersion;
		private string strVector;
		private string strLoc = "000";
		private string strUrl;

		public claActBDOpe(string strConexion) {
			this.strConexion = strConexion;
		}

		private void Actualiza_BDOpe() {
			using (SqlConnection cnOpe = new SqlConnection(strConexion)) {
				cnOpe.Open();
				try {
					new SqlCommand(strVersion, cnOpe).ExecuteNonQuery();
				} catch (SqlException) {
					// El servidor rechazó esta instrucción (una columna que ya existe, una vista que no existe): el paso sigue con la siguiente.
				}
			}
		}

		private string Leer_Dato(string strSql) {
			using (SqlConnection cnOpe = new SqlConnection(strConexion)) {
				cnOpe.Open();
				try {
					object objDato = new SqlCommand(strSql, cnOpe).ExecuteScalar();
					// ExecuteScalar yields null when no row comes back; a NULL column arrives as
					// DBNull, which Convert.ToString turns into an empty string, not null.
					return objDato == null ? null : Convert.ToString(objDato);
				} catch (SqlException) {
					// La tabla no existe todavía.
					return null;
				}
			}
		}

		private string PreparaStr(string strValor) {
			// Doubles each apostrophe inside the value before quoting, so l'a becomes 'l''a'; a
			// null value throws NullReferenceException.
			return "'" + strValor.Replace("'", "''") + "'";
		}

		private void Leer_TablaVersion() {
			strVector = Leer_Dato("SELECT OpeVersion_Vector FROM OpeVersion");
			// Null means either the table is missing or it has no row. If the table exists but is
			// empty, the CREATE is rejected and ignored, and the INSERT still adds a row of 100
			// zeros.
			if (strVector == null) {
				strVersion = "CREATE TABLE OpeVersion (OpeVersion_Vector char(100))";
				Actualiza_BDOpe();
				strVector = new string('0', 100);
				strVersion = "INSERT INTO OpeVersion (OpeVersion_Vector) VALUES (" + PreparaStr(strVector) + ")";
				Actualiza_BDOpe();
			}
		}

		private void Validar_Version() {
			Leer_TablaVersion();
			for (int i = 1; i <= 37; i++) {
				// Mid is 1-based. A vector shorter than i gives "" at that position, which also
				// throws.
				if (Strings.Mid(strVector, i, 1) != "1") {
					throw new Exception("La actualización de la base de datos no terminó: falta el paso " + i + ".");
				}
			}
		}

		private void Leer_Parametros() {
			// A missing table, a missing row or a NULL value all end as "" here, never null.
			strUrl = (Leer_Dato("SELECT OpePrm_Url FROM OpePrm WHERE OpePrm_Cve = '0001'") ?? "").Trim();
		}

		private void Alta_De_UrlAsignado() {
			// Leer_Parametros must run first; otherwise strUrl is null and PreparaStr throws.
			strVersion = "INSERT INTO OpeSuc (OpeSuc_Cve, OpeSuc_Url) VALUES (" + PreparaStr(strLoc) + ", " + PreparaStr(strUrl) + ")";
			Actualiza_BDOpe();
		}

		private void Alta_De_Combos() {
			Alta_Combo("01", "601 General de Ley Personas Morales|603 Personas Morales con Fines no Lucrativos|605 Sueldos y Salarios e Ingresos Asimilados a Salarios|606 Arrendamiento|608 Demás ingresos|610 Residentes en el Extranjero sin Establecimiento Permanente en México|611 Ingresos por Dividendos (socios y accionistas)|612 Personas Físicas con Actividades Empresariales y Profesionales|614 Ingresos por intereses|616 Sin obligaciones fiscales|620 Sociedades Cooperativas de Producción que optan por diferir sus ingresos|621 Incorporación Fiscal|622 Actividades Agrícolas, Ganaderas, Silvícolas y Pesqueras|623 Opcional para Grupos de Sociedades|624 Coordinados|628 Hidrocarburos");
			Alta_Combo("02", "Pago en una sola exhibición|Pago en parcialidades");
			Alta_Combo("03", "01 Efectivo|02 Cheque nominativo|03 Transferencia electrónica de fondos|04 Tarjeta de crédito|05 Monedero electrónico|06 Dinero electrónico|08 Vales de despensa|28 Tarjeta de débito|29 Tarjeta de servicios|99 Otros");
		}

		private void Alta_De_Combos2() {
			Alta_Combo("04", "Normal|Honorarios|Arrendamiento|Fletes");
		}

		private void Alta_Combo(string strCve, string strDes) {
			// Each item becomes one row whose order is its 1-based position padded to two digits.
			// For example, "02" with two items gives ("02","01","Pago en una sola exhibición") and
			// ("02","02","Pago en parcialidades").
			string[] vecDes = strDes.Split('|');
			for (int i = 0; i < vecDes.Length; i++) {
				strVersion = "INSERT INTO OpeCmb (OpeCmb_Cve, OpeCmb_Ord, OpeCmb_Des) VALUES (" + PreparaStr(strCve) + ", " + PreparaStr((i + 1).ToString("00")) + ", " + PreparaStr(vecDes[i]) + ")";
				Actualiza_BDOpe();
			}
		}

		private void Alta_BancosSat() {
			foreach (string strBan in "002 BANAMEX|006 BANCOMEXT|009 BANOBRAS|012 BBVA BANCOMER|014 SANTANDER|019 BANJERCITO|021 HSBC|030 BAJIO|032 IXE|036 INBURSA|037 INTERACCIONES|042 MIFEL|044 SCOTIABANK|058 BANREGIO|059 INVEX|060 BANSI|062 AFIRME|072 BANORTE|102 THE ROYAL BANK|103 AMERICAN EXPRESS|106 BAMSA|108 TOKYO|110 JP MORGAN|112 BMONEX|113 VE POR MAS|116 ING|124 DEUTSCHE|126 CREDIT SUISSE|127 AZTECA|128 AUTOFIN|129 BARCLAYS|130 COMPARTAMOS|131 BANCO FAMSA|132 BMULTIVA|133 ACTINVER|134 WAL-MART|135 NAFIN|136 INTERBANCO|137 BANCOPPEL|138 ABC CAPITAL|139 UBS BANK|140 CONSUBANCO|141 VOLKSWAGEN|143 CIBANCO|145 BBASE|147 BANKAOOL|148 PAGATODO|150 INMOBILIARIO|151 DONDE|152 BANCREA|154 BANCO FINTERRA|155 ICBC|156 SABADELL|157 SHINHAN|158 MIZUHO BANK|160 BANCO S3|166 BANSEFI|168 HIPOTECARIA FEDERAL|600 MONEXCB|601 GBM|602 MASARI|605 VALUE|606 ESTRUCTURADORES|607 TIBER|608 VECTOR|610 B&B|614 ACCIVAL|615 MERRILL LYNCH|616 FINAMEX|617 VALMEX|618 UNICA|619 MAPFRE|620 PROFUTURO|621 CB ACTINVER|622 OACTIN|623 SKANDIA|626 CBDEUTSCHE|627 ZURICH|628 ZURICHVI|629 SU CASITA|630 CB INTERCAM|631 CI BOLSA|632 BULLTICK CB|633 STERLING|634 FINCOMUN|636 HDI SEGUROS|637 ORDER|638 AKALA|640 CB JPMORGAN|642 REFORMA|646 STP|647 TELECOMM|648 EVERCORE|649 SKANDIA|651 SEGMTY|652 ASEA|653 KUSPIT|655 SOFIEXPRESS|656 UNAGRA|659 OPCIONES EMPRESARIALES DEL NOROESTE|670 LIBERTAD|901 CLS|902 INDEVAL".Split('|')) {
				// Characters 0–2 are the key and everything after the space at index 3 is the
				// name: "012 BBVA BANCOMER" gives "012" and "BBVA BANCOMER".
				strVersion = "INSERT INTO OpeSatBan (OpeSatBan_Cve, OpeSatBan_Nom) VALUES (" + PreparaStr(strBan.Substring(0, 3)) + ", " + PreparaStr(strBan.Substring(4)) + ")";
				Actualiza_BDOpe();
			}
		}

		private void Alta_Cobros() {
			foreach (string strCbc in "91 EFECTIVO|92 CHEQUE|93 TRANSFER.|94 T. CREDITO|95 T. DEBITO|96 VALES|97 MONEDERO|98 DINERO ELEC.|99 OTROS".Split('|')) {
				// The key is the first two characters and the description starts at index 3: "93
				// TRANSFER." gives "93" and "TRANSFER.", with OpeCbc_Tc always 1.
				strVersion = "INSERT INTO OpeCbc (OpeCbc_Cve, OpeCbc_Des, OpeCbc_Tc) VALUES (" + PreparaStr(strCbc.Substring(0, 2)) + ", " + PreparaStr(strCbc.Substring(3)) + ", 1)";
				Actualiza_BDOpe();
			}
		}
	}
}
