/*
 * Reads and writes package, modifier, interchangeable-item, selection-list and tblModifComanda
 * records by building SQL text and running it through one shared static connection. A caller first
 * stores a connection string with EstableceCadenaConexion. Each Execute helper then calls
 * EstableceConexion to pick an OleDb or Odbc factory and build a fresh connection before running
 * its one statement. Text values are quoted after TextoSql doubles their single quotes. Caller
 * values that go in without quotes are either checked with EsNumeroSql, where a failed check
 * returns false before any statement runs, or converted to a number first. Reads return a
 * DataTable, with a failure turned into a one-row error table; writes return true or false.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
namespace TordaVo
{
    public static class clsDAL
    {
        /// <summary>
        /// Rebuilt by EstableceConexion at the start of every helper call, so it holds only the
        /// latest call's connection. The write helpers open and close it around a single statement.
        /// </summary>
        private static DbConnection conexion = null;
        /// <summary>
        /// Reassigned on every helper call, with only the command slot that matches the statement
        /// kind set, so it reflects the most recent call only.
        /// </summary>
        private static DbDataAdapter AdaptadorDeDatos = null;
        /// <summary>
        /// Chosen from the connection string text. It creates the connection, commands and
        /// adapters, so all three come from the same provider.
        /// </summary>
        private static DbProviderFactory ProveedorBD = null;
        /// <summary>
        /// Starts empty, and every helper passes this value to EstableceConexion.
        /// EstableceCadenaConexion must therefore set it before any query or update runs.
        /// </summary>
        private static string strCadenaConexion = "";

        /// <summary>
        /// Only stores the string. No connection is created until a helper runs.
        /// </summary>
        public static void EstableceCadenaConexion(string strCadConexion)
        {
            strCadenaConexion = strCadConexion;
        }

        /// <summary>
        /// The parameter hides the static field of the same name, and the helpers pass that field
        /// in. A string containing "Microsoft.Jet.OLEDB" selects the OleDb factory; any other
        /// string, an empty one included, selects Odbc. The connection is created here but not
        /// opened.
        /// </summary>
        public static void EstableceConexion(string strCadenaConexion)
        {
            if (strCadenaConexion.IndexOf("Microsoft.Jet.OLEDB") != -1)
            {
                ProveedorBD = DbProviderFactories.GetFactory("System.Data.OleDb");
            }
            else
            {
                ProveedorBD = DbProviderFactories.GetFactory("System.Data.Odbc");
            }
            conexion = ProveedorBD.CreateConnection();
            conexion.ConnectionString = strCadenaConexion;
        }

        // Duplica las comillas simples de un valor que va entre comillas en el SQL
        private static string TextoSql(string strValor)
        {
            // A null stays null, and C# concatenation treats null as empty, so a null value ends
            // up as the empty literal '' in the SQL.
            if (strValor == null)
            {
                return null;
            }
            // Example: O'Brien becomes O''Brien, which SQL reads as a single quote inside the
            // literal rather than the end of it.
            return strValor.Replace("'", "''");
        }

        // Indica si un valor que va sin comillas en el SQL es un literal numerico o logico
        private static bool EsNumeroSql(string strValor)
        {
            if (strValor == null)
            {
                // A null counts as not numeric, so every caller rejects it.
                return false;
            }
            // Trimming applies only to this test. Callers still concatenate the original string,
            // so " 5 " passes and is written with its spaces.
            string strTexto = strValor.Trim();
            // True and False pass in any letter case and are written into the SQL exactly as the
            // caller gave them, for example "true".
            if (string.Equals(strTexto, "True", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(strTexto, "False", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            decimal decValor;
            // Float allows a sign, a decimal point, an exponent and surrounding blanks, but no
            // thousands separator, and the invariant culture fixes the point as the decimal mark.
            // So "-1.5" and "2e3" pass, while "1,5", "" and "12abc" fail.
            return decimal.TryParse(strTexto, NumberStyles.Float, CultureInfo.InvariantCulture, out decValor);
        }

        /// <summary>
        /// Fill opens and closes the connection itself. On an exception the method returns a table
        /// with ErrorMessage and ErrorSource columns and one row instead of throwing, so a caller
        /// can tell an error from data only by those column names. A query that matches nothing
        /// returns a table with no rows.
        /// </summary>
        private static DataTable ExecuteSelect(string strSql)
        {
            EstableceConexion(strCadenaConexion);
            DbCommand cmdQuery = ProveedorBD.CreateCommand();
            cmdQuery.CommandText = strSql;
            cmdQuery.Connection = conexion;
            AdaptadorDeDatos = ProveedorBD.CreateDataAdapter();
            AdaptadorDeDatos.SelectCommand = cmdQuery;
            DataTable dtblResultado = new DataTable();
            try
            {
                AdaptadorDeDatos.Fill(dtblResultado);
            }
            catch (Exception ex)
            {
                dtblResultado.Columns.Add("ErrorMessage", typeof(string));
                dtblResultado.Columns.Add("ErrorSource", typeof(string));
                dtblResultado.Rows.Add(ex.Message, ex.Source);
            }
            return dtblResultado;
        }

        /// <summary>
        /// Returns true whenever ExecuteNonQuery finishes, whatever number of rows it affected, so
        /// deleting a row that does not exist still gives true.
        /// </summary>
        private static bool ExecuteDelete(string strSql)
        {
            EstableceConexion(strCadenaConexion);
            bool Borrado = true;
            DbCommand cmdQuery = ProveedorBD.CreateCommand();
            cmdQuery.CommandText = strSql;
            cmdQuery.Connection = conexion;
            AdaptadorDeDatos = ProveedorBD.CreateDataAdapter();
            AdaptadorDeDatos.DeleteCommand = cmdQuery;
            try
            {
                // On failure the catch closes the connection and returns false. The same holds
                // for the insert and update helpers.
                conexion.Open();
                cmdQuery.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception)
            {
                conexion.Close();
                Borrado = false;
            }
            return Borrado;
        }

        /// <summary>
        /// Same pattern as ExecuteDelete. True only means the statement ran, and the count of
        /// inserted rows is not checked.
        /// </summary>
        private static bool ExecuteInsert(string strSql)
        {
            EstableceConexion(strCadenaConexion);
            bool Insertado = true;
            DbCommand cmdQuery = ProveedorBD.CreateCommand();
            cmdQuery.CommandText = strSql;
            cmdQuery.Connection = conexion;
            AdaptadorDeDatos = ProveedorBD.CreateDataAdapter();
            AdaptadorDeDatos.InsertCommand = cmdQuery;
            try
            {
                conexion.Open();
                cmdQuery.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception)
            {
                conexion.Close();
                Insertado = false;
            }
            return Insertado;
        }

        /// <summary>
        /// Runs whatever non-query text it is given, which is why later methods send INSERT
        /// statements through it as well.
        /// </summary>
        private static bool ExecuteUpdate(string strSql)
        {
            EstableceConexion(strCadenaConexion);
            bool Actualizado = true;
            DbCommand cmdQuery = ProveedorBD.CreateCommand();
            cmdQuery.CommandText = strSql;
            cmdQuery.Connection = conexion;
            AdaptadorDeDatos = ProveedorBD.CreateDataAdapter();
            AdaptadorDeDatos.UpdateCommand = cmdQuery;
            try
            {
                conexion.Open();
                cmdQuery.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception)
            {
                conexion.Close();
                Actualizado = false;
            }
            return Actualizado;
        }

        /// <summary>
        /// Runs the caller's SQL text unchanged, with no quoting applied, and returns rows or the
        /// error table exactly as ExecuteSelect does.
        /// </summary>
        public static DataTable ExecuteSearchQuery(string strSql)
        {
            return ExecuteSelect(strSql);
        }

        public static DataTable GetTblEncPaquetesDescripcionYCosto(string strCod1Paq)
        {
            // Only headers with a non-zero REC_MODIF are returned, so a package whose REC_MODIF is
            // 0 gives an empty table.
            string strSql = "SELECT DES1_PAQ, COS_PAQ, REC_BASE, COD1_PAQ FROM tblEncPaquetes " +
                            "WHERE COD1_PAQ = '" + TextoSql(strCod1Paq) + "' " +
                            "AND REC_MODIF <> 0";
            return ExecuteSelect(strSql);
        }

        public static DataTable GetTblIntercambiablesLista(string strCodPaq, string strCodArt)
        {
            string strSql;
            // The LEFT JOIN keeps interchangeable rows whose COD_INT has no catalog article; those
            // rows come back with a null DES1_ART, and nulls sort first by description.
            strSql = "SELECT tblIntercambiables.COD_INT, tblCatArticulos.DES1_ART, tblIntercambiables.COS_ADI, tblIntercambiables.UND_INT " +
                     "FROM tblIntercambiables LEFT JOIN tblCatArticulos " +
                     "ON tblIntercambiables.COD_INT = tblCatArticulos.COD1_ART " +
                     "WHERE COD_PAQ = '" + TextoSql(strCodPaq) + "' " +
                     "AND COD_ART = '" + TextoSql(strCodArt) + "' " +
                     "ORDER BY tblCatArticulos.DES1_ART";
            return ExecuteSelect(strSql);
        }

        public static bool SetTblIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt, string strCosAdi, string strUnidad)
        {
            string strSql;
            // The cost goes into the SQL without quotes. A null, empty or non-numeric value
            // returns false with no insert: "12.50" passes, "12,50" fails.
            if (!EsNumeroSql(strCosAdi))
            {
                return false;
            }
            strSql = "INSERT INTO tblIntercambiables (COD_PAQ, COD_ART, COD_INT, COS_ADI, UND_INT) " +
                     "VALUES ('" + TextoSql(strCodPaq) + "', '" + TextoSql(strCodArt) + "', '" + TextoSql(strCodInt) + "', " + strCosAdi + ",'" + TextoSql(strUnidad) + "')";
            return ExecuteInsert(strSql);
        }

        public static bool DelTblIntercambiablesLista(string strCodPaq, string strCodArt, string strCodInt)
        {
            string strSql;
            // Removes the one interchangeable matched on all three codes. It returns true even
            // when nothing matched.
            strSql = "DELETE FROM tblIntercambiables " +
                "WHERE COD_PAQ='" + TextoSql(strCodPaq) + "' " +
                "AND COD_ART='" + TextoSql(strCodArt) + "' " +
                "AND COD_INT='" + TextoSql(strCodInt) + "'";
            return ExecuteDelete(strSql);
        }

        public static bool DelTblIntercambiablesListaCompleta(string strCodPaq, string strCodArt)
        {
            string strSql;
            // Removes every interchangeable of the article within the package, whatever its
            // COD_INT.
            strSql = "DELETE FROM tblIntercambiables " +
                     "WHERE COD_PAQ='" + TextoSql(strCodPaq) + "' " +
                     "AND COD_ART='" + TextoSql(strCodArt) + "'";
            return ExecuteDelete(strSql);
        }

        public static DataTable GetTblModificadoresParaEdicion(string strCod1Paq)
        {
            // Starts from tblRenPaquetes, so every article line of the package appears, including
            // lines without modifiers, whose modifier columns are null. An article with several
            // modifier rows appears once per row, ordered by ORDEN_MOD, then description, then
            // type.
            string strSql = "SELECT tblRenPaquetes.COD1_ART, tblCatArticulos.DES1_ART, " +
                            "tblModificadores.TIPO_MOD, tblModificadores.COSTO_ADI, " +
                            "tblListasSeleccNombre.NOM_LISTA, tblModificadores.CANT_MAX, " +
                            "tblCatArticulos.ES_SERVICIO, tblModificadores.ORDEN_MOD " +
                            "FROM ((tblRenPaquetes LEFT JOIN tblModificadores " +
                            "ON tblRenPaquetes.COD1_PAQ = tblModificadores.COD_PAQ " +
                            "AND tblRenPaquetes.COD1_ART = tblModificadores.COD_ART) " +
                            "LEFT JOIN tblCatArticulos ON tblRenPaquetes.COD1_ART = tblCatArticulos.COD1_ART) " +
                            "LEFT JOIN tblListasSeleccNombre ON tblModificadores.LISTA = tblListasSeleccNombre.COD_LISTA " +
                            "WHERE tblRenPaquetes.COD1_PAQ = '" + TextoSql(strCod1Paq) + "' " +
                            "ORDER BY tblModificadores.ORDEN_MOD,tblCatArticulos.DES1_ART, tblModificadores.TIPO_MOD";
            return ExecuteSelect(strSql);
        }

        public static DataTable GetTblModificadoresParaAgregar(string strCodPaq, string strCodArt, string strModoOperacion)
        {
            // '{CLAVE_UNIDAD}' is a quoted placeholder column that each mode replaces. Opcional
            // puts in the package line's tblRenPaquetes.COD_UND; the other two modes put in an
            // empty text column named COD_UND.
            string strSql = "SELECT DISTINCT tblModificadores.COD_ART, tblCatArticulos.DES1_ART, " +
                            "tblModificadores.COSTO_ADI, tblModificadores.CANT_MAX, " +
                            "CAN_ART, '{CLAVE_UNIDAD}' FROM tblModificadores " +
                            "LEFT JOIN tblCatArticulos ON tblModificadores.COD_ART = tblCatArticulos.COD1_ART " +
                            "LEFT JOIN tblRenPaquetes ON tblRenPaquetes.COD1_PAQ = COD_PAQ " +
                            "AND tblRenPaquetes.COD1_ART = COD_ART ";
            // The mode picks the TIPO_MOD filter: "Opcional" uses 1, "Intercambiable" 2 and
            // "Seleccionable" 3. Opcional filters by package only and ignores strCodArt. Any other
            // mode, null included, matches no case, so the placeholder stays a constant text
            // column and no WHERE clause is added.
            switch (strModoOperacion)
            {
                case "Opcional":
                    strSql = strSql.Replace("'{CLAVE_UNIDAD}'", "tblRenPaquetes.COD_UND");
                    strSql += "WHERE tblModificadores.COD_PAQ = '" + TextoSql(strCodPaq) + "'";
                    strSql += "AND tblModificadores.TIPO_MOD = 1"; //Opcionales
                    break;
                case "Intercambiable":
                    strSql = strSql.Replace("'{CLAVE_UNIDAD}'", "'' AS COD_UND");
                    strSql = strSql + "WHERE tblModificadores.COD_PAQ = '" + TextoSql(strCodPaq) + "' " +
                        "AND tblModificadores.COD_ART = '" + TextoSql(strCodArt) + "' ";
                    strSql += "AND tblModificadores.TIPO_MOD = 2"; //Intercambiables
                    break;
                case "Seleccionable":
                    strSql = strSql.Replace("'{CLAVE_UNIDAD}'", "'' AS COD_UND");
                    strSql = strSql + "WHERE tblModificadores.COD_PAQ = '" + TextoSql(strCodPaq) + "' " +
                        "AND tblModificadores.COD_ART = '" + TextoSql(strCodArt) + "' ";
                    strSql += "AND tblModificadores.TIPO_MOD = 3"; //Seleccionables
                    break;
            }
            strSql += " ORDER BY tblModificadores.ORDEN_MOD";
            // El ORDER BY tblCatArticulos.DES1_ART se saca por el orden
            // que el chef o responsable puede otorgar a los modificadores
            return ExecuteSelect(strSql);
        }

        public static DataTable GetTblModificadoresParaAgregarIntercambiables(string strCodPaq, string strCodArt)
        {
            // The aliases give the first three columns the names COD_ART, DES1_ART and COSTO_ADI,
            // so this result lines up with GetTblModificadoresParaAgregar. CAN_ART comes from the
            // matching package line.
            string strSql = "SELECT COD_INT AS COD_ART, tblCatArticulos.DES1_ART AS DES1_ART, " +
                            "COS_ADI AS COSTO_ADI, CAN_ART, UND_INT FROM tblIntercambiables " +
                            "LEFT JOIN tblCatArticulos ON tblIntercambiables.COD_INT = tblCatArticulos.COD1_ART " +
                            "LEFT JOIN tblRenPaquetes ON tblRenPaquetes.COD1_PAQ = COD_PAQ " +
                            "AND tblRenPaquetes.COD1_ART = COD_ART " +
                            "WHERE COD_PAQ = '" + TextoSql(strCodPaq) + "' " +
                            "AND COD_ART = '" + TextoSql(strCodArt) + "' " +
                            "ORDER BY tblCatArticulos.DES1_ART";
            return ExecuteSelect(strSql);
        }

        public static DataTable GetTblModificadoresParaAgregarSeleccionables(string strCodLista)
        {
            // Uses the same first three column names as the other "ParaAgregar" queries. COSTO_ADI
            // is a fixed -1 in every row, and quantity and unit come from the list rows.
            string strSql = "SELECT COD_ART, tblCatArticulos.DES1_ART AS DES1_ART, -1 AS COSTO_ADI, " +
                            "CANT_ING, UND_ING FROM tblListasSeleccionables " +
                            "LEFT JOIN tblCatArticulos ON tblListasSeleccionables.COD_ART = tblCatArticulos.COD1_ART " +
                            "WHERE COD_LISTA = '" + TextoSql(strCodLista) + "' " +
                            "ORDER BY tblCatArticulos.DES1_ART";
            return ExecuteSelect(strSql);
        }

        /// <summary>
        /// Expects columns by position: 0 article code, 1 modifier type ("0" none, "1", "2" or
        /// "3"), 2 extra cost, 3 list code, 4 maximum quantity, 5 order. After validation it clears
        /// the package's flags, sets one flag per row, deletes all the package's modifiers and
        /// inserts one per typed row. Each statement commits on its own, so a false returned after
        /// validation may leave earlier steps applied.
        /// </summary>
        public static bool SetTblModificadoresParaEdicion(string strCodPaq, DataTable dtblModificadores)
        {
            string strSql;
            // Los valores que van sin comillas se revisan en todos los renglones antes de cambiar
            // nada, así un valor que no es número no deja el paquete sin sus modificadores.
            // Una celda vacía vale 0 y de la cantidad máxima solo cuentan sus números y signos,
            // como en el ciclo que inserta.
            for (int I = 0; I < dtblModificadores.Rows.Count; I++)
            {
                DataRow drwModificador = dtblModificadores.Rows[I];
                // A type of "0" means no modifier, so that row's other cells are never checked or
                // written by any of the three loops.
                if (drwModificador[1].ToString() == "0") continue;
                // This filter matches the StringBuilder cleanup below, so the value checked is the
                // value later inserted. For example "3 pz" is checked as "3", while "abc" is
                // checked as "" and passes, later becoming 0.
                foreach (string strValor in new string[] { drwModificador[1].ToString(), drwModificador[2].ToString(), drwModificador[3].ToString(),
                    new string(drwModificador[4].ToString().Where(c => char.IsNumber(c) || char.IsPunctuation(c)).ToArray()), drwModificador[5].ToString() })
                {
                    if (strValor != "" && !EsNumeroSql(strValor)) return false;
                }
            }
            // Clears all three flags on every line of the package first, so lines missing from the
            // table, or typed "0", end with no flag set.
            strSql = "UPDATE tblRenPaquetes SET MODIF_OPC = 0, MODIF_INT = 0, MODIF_LISTA = 0 WHERE COD1_PAQ = '" + TextoSql(strCodPaq) + "'";
            if (!ExecuteUpdate(strSql))
            {
                return false;
            }
            for (int I = 0; I < dtblModificadores.Rows.Count; I++)
            {
                // strSql briefly holds the article code from column 0 until the matching case
                // wraps it in an UPDATE.
                strSql = dtblModificadores.Rows[I][0].ToString();
                // The type picks the flag column: 1 sets MODIF_OPC, 2 sets MODIF_INT and 3 sets
                // MODIF_LISTA. Convert.ToInt32(true) writes the value 1.
                switch (dtblModificadores.Rows[I][1].ToString())
                {
                    case "0":
                        strSql = "";
                        break;
                    case "1":
                        strSql = "UPDATE tblRenPaquetes SET MODIF_OPC = " + System.Convert.ToInt32(true) + " WHERE COD1_PAQ = '" + TextoSql(strCodPaq) + "' AND COD1_ART = '" + TextoSql(strSql) + "'";
                        break;
                    case "2":
                        strSql = "UPDATE tblRenPaquetes SET MODIF_INT = " + System.Convert.ToInt32(true) + " WHERE COD1_PAQ = '" + TextoSql(strCodPaq) + "' AND COD1_ART = '" + TextoSql(strSql) + "'";
                        break;
                    case "3":
                        strSql = "UPDATE tblRenPaquetes SET MODIF_LISTA = " + System.Convert.ToInt32(true) + " WHERE COD1_PAQ = '" + TextoSql(strCodPaq) + "' AND COD1_ART = '" + TextoSql(strSql) + "'";
                        break;
                }
                if (strSql != "")
                {
                    if (!ExecuteUpdate(strSql))
                    {
                        return false;
                    }
                }
            }
            // Removes every modifier of the package, so the loop below rebuilds them from the
            // table alone, and package rows absent from the table are not restored.
            strSql = "DELETE FROM tblModificadores WHERE COD_PAQ = '" + TextoSql(strCodPaq) + "'";
            if (!ExecuteDelete(strSql))
            {
                return false;
            }
            for (int I = 0; I < dtblModificadores.Rows.Count; I++)
            {
                if (dtblModificadores.Rows[I][1].ToString() != "0")
                {
                    // Procedimiento limpia la cantidad maxima. Si no tiene un numero le asigna 0
                    strSql = dtblModificadores.Rows[I][4].ToString();
                    // Keeps only digits and punctuation, and '-' and '.' count as punctuation. So
                    // "-1.5 kg" becomes "-1.5" and "2 pz" becomes "2".
                    StringBuilder strConstruye = new StringBuilder();
                    for (int J = 0; J < strSql.Length; J++)
                    {
                        if (char.IsNumber(strSql[J]) || char.IsPunctuation(strSql[J]))
                        {
                            strConstruye.Append(strSql[J]);
                        }
                    }
                    // Writes the cleaned value back into the caller's DataTable, so after the call
                    // column 4 holds the cleaned digits or "0".
                    dtblModificadores.Rows[I][4] = strConstruye.ToString();
                    if (dtblModificadores.Rows[I][4].ToString() == "") dtblModificadores.Rows[I][4] = "0";
                    strSql = dtblModificadores.Rows[I][0].ToString();
                    // Column 3 (list code) goes into LISTA, column 2 into COSTO_ADI, column 4 into
                    // CANT_MAX and column 5 into ORDEN_MOD. Empty cells become 0.
                    string strLista = dtblModificadores.Rows[I][3].ToString();
                    if (strLista == "") strLista = "0";
                    string strTipoMod = dtblModificadores.Rows[I][1].ToString();
                    string strCostoAdi = dtblModificadores.Rows[I][2].ToString();
                    string strCantMax = dtblModificadores.Rows[I][4].ToString();
                    string strOrdenMod = dtblModificadores.Rows[I][5].ToString();
                    if (strTipoMod == "") strTipoMod = "0";
                    if (strCostoAdi == "") strCostoAdi = "0";
                    if (strCantMax == "") strCantMax = "0";
                    if (strOrdenMod == "") strOrdenMod = "0";
                    // These values are placed in the SQL without quotes; the check at the top of
                    // this method already made sure each is a plain number or True/False.
                    strSql = "INSERT INTO tblModificadores (COD_PAQ, COD_ART, TIPO_MOD, COSTO_ADI, LISTA, CANT_MAX, ORDEN_MOD) " +
                             "VALUES('" + TextoSql(strCodPaq) + "','" + TextoSql(strSql) + "'," + strTipoMod + "," + strCostoAdi + "," + strLista + "," + strCantMax + "," + strOrdenMod + ")";
                    if (strSql != "")
                    {
                        if (!ExecuteUpdate(strSql))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public static bool GrabaModifComanda(string strNoMesa, string strNoComanda, string strNoCuenta, string strNoFolio,
            string strCodArticulo, string strMesaAdj, string strNoRenglon, string strIngrediente, string strModificable, string strCantInt, string strUnidad)
        {
            string strSql;
            // Comanda number, account, line number, modifiable flag and quantity go in unquoted.
            // If any of them fails, for example an empty strNoRenglon, the method returns false
            // before the insert. The other six values are quoted text.
            if (!EsNumeroSql(strNoComanda) || !EsNumeroSql(strNoCuenta) || !EsNumeroSql(strNoRenglon) ||
                !EsNumeroSql(strModificable) || !EsNumeroSql(strCantInt))
            {
                return false;
            }
            strSql = "INSERT INTO tblModifComanda (COD_MESA, NUM_COM, NUM_CTA, FOLIO, COD1_ART, MESA_ADJ, NUM_REN, INGREDIENTE, MODIFICABLE, CANT_ING, UND_ING) " +
                "VALUES('" + TextoSql(strNoMesa) + "'," + strNoComanda + "," + strNoCuenta + ",'" + TextoSql(strNoFolio) + "','" + TextoSql(strCodArticulo) + "','" + TextoSql(strMesaAdj) + "'," + strNoRenglon + ",'" + TextoSql(strIngrediente) + "'," + strModificable + "," + strCantInt + ",'" + TextoSql(strUnidad) + "')";
            if (!ExecuteUpdate(strSql))
            {
                return false;
            }
            return true;
        }

        public static bool BorraDatosModifComanda(string strNoMesa, string strNoComanda, string strNoCuenta, string strNoFolio, string strModificable)
        {
            string strSql;
            // Only the three unquoted values are validated. A row is removed only when all five
            // values match, so a row with a different folio is kept.
            if (!EsNumeroSql(strNoComanda) || !EsNumeroSql(strNoCuenta) || !EsNumeroSql(strModificable))
            {
                return false;
            }
            strSql = "DELETE FROM tblModifComanda WHERE COD_MESA='" + TextoSql(strNoMesa) + "' AND NUM_COM=" + strNoComanda
                + " AND NUM_CTA=" + strNoCuenta + " AND FOLIO='" + TextoSql(strNoFolio) + "' AND MODIFICABLE=" + strModificable;
            if (!ExecuteDelete(strSql))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs its own select in the same way as ExecuteSelect. DISTINCT gives one COD_PAQ row
        /// when the package has any modifiers and no rows when it has none. The error table also
        /// has one row, so a row count of one alone does not prove that modifiers exist.
        /// </summary>
        public static DataTable EsModificador(string strCODPAQ)
        {
            EstableceConexion(strCadenaConexion);
            DbCommand cmdQuery = ProveedorBD.CreateCommand();
            cmdQuery.CommandText = "SELECT DISTINCT COD_PAQ FROM tblModificadores WHERE COD_PAQ = '" + TextoSql(strCODPAQ) + "'";
            cmdQuery.Connection = conexion;
            AdaptadorDeDatos = ProveedorBD.CreateDataAdapter();
            AdaptadorDeDatos.SelectCommand = cmdQuery;
            DataTable dtblResultado = new DataTable();
            try
            {
                AdaptadorDeDatos.Fill(dtblResultado);
            }
            catch (Exception ex)
            {
                dtblResultado.Columns.Add("ErrorMessage", typeof(string));
                dtblResultado.Columns.Add("ErrorSource", typeof(string));
                dtblResultado.Rows.Add(ex.Message, ex.Source);
            }
            return dtblResultado;
        }

        public static DataTable GetTblCatArticulosDescripcion(string strCodArt)
        {
            string strSql = "SELECT DES1_ART FROM tblCatArticulos " +
                            "WHERE COD1_ART = '" + TextoSql(strCodArt) + "'";
            // Returns one row for each catalog article with that code, and an empty table when the
            // code is unknown.
            return ExecuteSelect(strSql);
        }

        public static DataTable GetTblCatArticulosParaAgregarLista(string strCodArt)
        {
            // The constant '1.0000' fills the quantity column as text. Because EQV_UND = 1 sits in
            // the ON clause, the article is kept even when no unit matches, with a null COD_UND,
            // and it appears once for each matching unit.
            string strSql = "SELECT tblCatArticulos.COD1_ART, tblCatArticulos.DES1_ART, " +
                            "'1.0000', tblUndCosPreArt.COD_UND " +
                            "FROM tblCatArticulos LEFT JOIN tblUndCosPreArt " +
                            "ON tblCatArticulos.COD1_ART = tblUndCosPreArt.COD1_ART " +
                            "AND tblUndCosPreArt.EQV_UND = 1 WHERE tblCatArticulos.COD1_ART = '" + TextoSql(strCodArt) + "'";
            return ExecuteSelect(strSql);
        }

        public static string GetIngredienteMaxCodLista()
        {
            string strSql = "SELECT MAX(COD_LISTA) FROM tblListasSeleccNombre";
            DataTable dtblResultado = ExecuteSelect(strSql);
            // The "0" prefix covers an empty list table: MAX returns null, its text is "", so "0"
            // becomes 0 and the method returns "1". A maximum of 7 gives "07", then 7, then "8".
            // If the query failed, the cell holds error text and ToInt32 throws.
            return System.Convert.ToString(System.Convert.ToInt32("0" + dtblResultado.Rows[0][0].ToString()) + 1);
        }

        public static DataTable GetTblListasSeleccionablesNombre(string strCodLista)
        {
            string strSql = "SELECT NOM_LISTA FROM tblListasSeleccNombre " +
                            "WHERE COD_LISTA = '" + TextoSql(strCodLista) + "'";
            return ExecuteSelect(strSql);
        }

        public static DataTable GetTblListasSeleccionablesParaAgregarLista(string strCodLista)
        {
            string strSql;
            strSql = "SELECT tblListasSeleccionables.COD_ART, tblCatArticulos.DES1_ART, " +
                     "tblListasSeleccionables.CANT_ING, tblListasSeleccionables.UND_ING FROM tblListasSeleccionables " +
                     "LEFT JOIN tblCatArticulos ON tblListasSeleccionables.COD_ART = tblCatArticulos.COD1_ART " +
                     "WHERE COD_LISTA = '" + TextoSql(strCodLista) + "' " +
                     "ORDER BY tblListasSeleccionables.COD_ART";
            // Sorted by article code, unlike the other list queries, which sort by description.
            return ExecuteSelect(strSql);
        }

        /// <summary>
        /// Replaces a whole list in four steps: delete the header, insert the header with the new
        /// name, delete the items, then insert one item per row (column 0 code, 1 quantity, 2
        /// unit). A new code works the same way because deleting nothing returns true. It stops at
        /// the first failure with earlier steps kept, so a failed header insert leaves the old
        /// items with no header.
        /// </summary>
        public static bool SetIngredientesAgregadosLista(string strCodLista, string strNomLista, DataTable dtblIngredientes)
        {
            string strSql = "DELETE FROM tblListasSeleccNombre WHERE COD_LISTA = '" + TextoSql(strCodLista) + "'";
            if (!ExecuteDelete(strSql))
            {
                return false;
            }
            strSql = "INSERT INTO tblListasSeleccNombre (COD_LISTA, NOM_LISTA) VALUES ('" + TextoSql(strCodLista) + "','" + TextoSql(strNomLista) + "')";
            if (!ExecuteInsert(strSql))
            {
                return false;
            }

            strSql = "DELETE FROM tblListasSeleccionables WHERE COD_LISTA = '" + TextoSql(strCodLista) + "'";
            if (!ExecuteDelete(strSql))
            {
                return false;
            }
            for (int I = 0; I < dtblIngredientes.Rows.Count; I++)
            {
                // La cantidad va sin comillas: se escribe con punto decimal en cualquier cultura, y
                // una celda vacía vale 0.
                string strCantidad = dtblIngredientes.Rows[I][1].ToString();
                strSql = "INSERT INTO tblListasSeleccionables (COD_LISTA, COD_ART, CANT_ING, UND_ING) VALUES ('"
                    + TextoSql(strCodLista) + "','" + TextoSql(dtblIngredientes.Rows[I][0].ToString()) + "'," + decimal.Round(System.Convert.ToDecimal(strCantidad == "" ? "0" : strCantidad), 4).ToString(CultureInfo.InvariantCulture) + ",'" + TextoSql(dtblIngredientes.Rows[I][2].ToString()) + "')";
                if (!ExecuteInsert(strSql))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool DelTblListasSeleccionables(string strCodLista)
        {
            // Deletes the header before the items, so if the header delete fails the items are
            // left untouched. The method returns true even when the code does not exist.
            string strSql = "DELETE FROM tblListasSeleccNombre WHERE COD_LISTA = '" + TextoSql(strCodLista) + "'";
            if (!ExecuteDelete(strSql))
            {
                return false;
            }
            strSql = "DELETE FROM tblListasSeleccionables WHERE COD_LISTA = '" + TextoSql(strCodLista) + "'";
            if (!ExecuteDelete(strSql))
            {
                return false;
            }
            return true;
        }
    }
}
