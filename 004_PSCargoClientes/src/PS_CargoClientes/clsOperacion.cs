using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.OleDb;
using PS_Folios;

namespace PS_CargoClientes
{
    /// <summary>
    /// Archivo de clases y funciones de consumos
    /// </summary>
    class clsOperacion
    {
        //Métodos
        public void ArbolActualizacion(TreeView arbol, string sentencia1, string sentencia2)
        {
            DataTable tblGrupos, tblSubgrupos;
            TreeNode nodoSubgrupo, nodoGrupo;
            DbConnection Conn = null;

            Conn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);

            try
            {
                tblGrupos = PS_Conexiones.Conexiones.DevuelveDataTable(Conn, sentencia1);

                // Builds one checked parent node per group. Its Name holds the group code.
                for (int i = 0; i < tblGrupos.Rows.Count; i++)
                {
                    nodoGrupo = new TreeNode();
                    int codigoGrupo = 0;
                    nodoGrupo.Text = tblGrupos.Rows[i]["DES_GPO"].ToString();
                    codigoGrupo = Convert.ToInt32(tblGrupos.Rows[i]["COD_GPO"]);
                    nodoGrupo.Name = tblGrupos.Rows[i]["COD_GPO"].ToString();

                    // The group code is appended to the second query as a number, so the query must
                    // end where a number can follow.
                    tblSubgrupos = PS_Conexiones.Conexiones.DevuelveDataTable(Conn, sentencia2 + codigoGrupo);
                    if (tblSubgrupos.Rows.Count != 0)
                    {
                        for (int d = 0; d < tblSubgrupos.Rows.Count; d++)
                        {
                            nodoSubgrupo = new TreeNode();
                            // Only rows whose group matches the parent become children. A group with
                            // no rows stays a checked node without children.
                            if (Convert.ToInt32(tblSubgrupos.Rows[d]["COD_GPO"]) == codigoGrupo)
                            {
                                nodoSubgrupo.Text = tblSubgrupos.Rows[d]["DES_AGR"].ToString();
                                nodoSubgrupo.Checked = true; nodoSubgrupo.Name = tblSubgrupos.Rows[d]["COD_AGR"].ToString();
                                nodoGrupo.Nodes.Add(nodoSubgrupo);
                            }
                        }
                    }
                    nodoGrupo.Checked = true; nodoGrupo.Name = tblGrupos.Rows[i]["COD_GPO"].ToString();
                    arbol.Nodes.Add(nodoGrupo);
                }
            }
            finally
            {
                // One connection serves every query in the loop and is closed once the tree is
                // built or a query fails.
                Conn.Close();
            }
        }

        /// <summary>
        /// Metodo para grabar un Cargo a clientes
        /// </summary>
        ///<param name="Estatus">Estado del movimiento</param>
        ///<param name="Total">Monto del movimiento</param>
        ///<param name="ClienteCodigo">Codigo del cliente consultado</param>
        ///<param name="CodigoConcepto">Codigo del concepto capturado</param>
        ///<param name="Fecha">Fecha de registro consultada</param>
		public void GrabarCargo(int Estatus, decimal Total, string ClienteCodigo, string CodigoConcepto,
			DateTimePicker Fecha, decimal TotalIva, decimal Iva)
		{
			string sFolioDoc = "";
			clsFolios myFolios = new clsFolios();
			string FolioGeneral, sSQL = "";
			DateTime dFecha;
			string CodigoCliente = ""; //INCLUIMOS EL PLAZO DE CREDITO AUTORIZADO AL CLIENTE			
			decimal Ivas, ImpuestoDoc, CargoAbono;
			Ivas = 0;
			CargoAbono = 0;
			ImpuestoDoc = 0;
			int PlazoCredito;
			DataTable tbl;

			Ivas = Iva;
			CargoAbono = TotalIva;
			// Tax is the difference between the total with tax and the amount. For example, 116 -
			// 100 = 16.
			ImpuestoDoc = TotalIva - Total;

			// Toda la linea
			PlazoCredito = 0;
			CodigoCliente = ClienteCodigo;
			// Both the document date and the saved time come from the picker, while FEC_REG uses
			// the current time.
			dFecha = Fecha.Value;
			sSQL = "SELECT PLA_CRE FROM tblCatClientes WHERE COD_CLI='" + EscapaTexto(CodigoCliente) + "';";
			tbl = Busca(sSQL);
			// If the customer is not found, the credit term stays 0 and is saved as PLA_PAG.
			if (tbl.Rows.Count > 0)
			{
				PlazoCredito = Convert.ToInt32(tbl.Rows[0]["PLA_CRE"].ToString());
			}

			//Creamos variables que son para el folio, se hacen para dar numeros de folio a cargos despues de que marca correctamente inserts exitosos
			int Exito = 0;
			int Avances = 0;
			int Choque = 0;
			// The concept code is used both as the folio series and as the concept columns of the
			// header.
			string Folio = CodigoConcepto;

			while (Exito == 0)
			{

				sFolioDoc = myFolios.GeneraFolio(false, Folio, PS_VariablesGlobales.Globales.sCadenaDeConexionBD,
					1, false);
				FolioGeneral = myFolios.RegresaFolioGrl(false, "CCLI", PS_VariablesGlobales.Globales.sCadenaDeConexionBD);
				sSQL = "SELECT FOL_DOC FROM tblEncCargosAbonos WHERE FOL_DOC='" + EscapaTexto(sFolioDoc) + "';";
				tbl = Busca(sSQL);
				// The folio is taken only if no header already uses it. Otherwise the loop asks
				// again until one is free.
				if (tbl.Rows.Count == 0)
				{//Si el query regresa 0 filas entonces se hacen los inserts y se pone success en 1 y se sale del while

					sSQL = "INSERT INTO tblEncCargosAbonos (FOL_DOC,FOL_GRL,COD_CON,CON_CEP,CON_GRL,COD_CLI,"
						+ "FEC_DOC,FEC_REG,SAL_DOC,HORA_DOC,COD_USU,IMP_DOC,IVA_DOC,POR_IMP,COD_STS,NOTA,PLA_PAG," +
						"COD_CAJ,COD_SUCU,CONTAB,FOL_LIQ,ENVIADO,CONF_CFDI,FOL_FACT) VALUES ('";
					sSQL = sSQL + EscapaTexto(sFolioDoc) + "','" + EscapaTexto(FolioGeneral) + "','" + EscapaTexto(Folio) + "','" + EscapaTexto(Folio) + "','" + "CCLI" + "','";
					sSQL = sSQL + EscapaTexto(CodigoCliente) + "'," + PS_Formatos.Formatos.GenerarFecha(dFecha,
												  PS_VariablesGlobales.Globales.bytManejadorBD) + ",";
					sSQL = sSQL + PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now,
												  PS_VariablesGlobales.Globales.bytManejadorBD) + ",";
					sSQL = sSQL + CargoAbono + "," + PS_Formatos.Formatos.GenerarHora(dFecha,
												  PS_VariablesGlobales.Globales.bytManejadorBD);
					// The user, cash box and branch come from static fields of clsCargoClientes,
					// so they must be set before saving.
					sSQL = sSQL + ",'" + EscapaTexto(PS_CargoClientes.clsCargoClientes.sUsuReg) + "'," + CargoAbono
						+ "," + ImpuestoDoc + "," + Ivas + "," + Estatus + ",' ',"
						+ PlazoCredito + "," + PS_CargoClientes.clsCargoClientes.iCajaCXC +
						",'" + EscapaTexto(PS_CargoClientes.clsCargoClientes.sCodSucu) + "',0,'',0,'','');";
					Ejecuta(sSQL);
					Exito = 1;

				}
				else
				{//Si no entonces el folio ya existe y necesitamos volver a sacar un nuevo folio

					// Every 40th collision in a row, the next folio is asked for with true instead
					// of false. On the fourth such round the method warns and returns without
					// inserting the charge or touching the balance.
					if (Choque >= 40 && Exito == 0)
					{//Si alguien realiza mas de 40 consultas mal y el anterior success sigue igual, entonces lo 
						//incrementamos en 1
						if (Avances == 3)
						{
							MessageBox.Show("No es posible grabar el movimiento", "Revisa consecutivo de folios",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						sFolioDoc = myFolios.GeneraFolio(true, Folio, PS_VariablesGlobales.Globales.sCadenaDeConexionBD,
							1, false);
						FolioGeneral = myFolios.RegresaFolioGrl(true, "CCLI", PS_VariablesGlobales.Globales.sCadenaDeConexionBD);
						// Counts the rounds asked for with true; the check above stops at 3.
						Avances = Avances + 1;
						Choque = 0;
					}
					else
					{//Sacamos nuevo folio pero no tocamos el success

						sFolioDoc = myFolios.GeneraFolio(false, Folio, PS_VariablesGlobales.Globales.sCadenaDeConexionBD,
							1, false);
						FolioGeneral = myFolios.RegresaFolioGrl(false, "CCLI", PS_VariablesGlobales.Globales.sCadenaDeConexionBD);
					}
					// After a true round this leaves the count at 1, so the next true round comes
					// 40 collisions later.
					Choque = Choque + 1;
				}

			}
			//Revisa el ultimo folio
			sFolioDoc = myFolios.GeneraFolio(true, Folio, PS_VariablesGlobales.Globales.sCadenaDeConexionBD, 1, false);
			sFolioDoc = myFolios.RegresaFolioGrl(true, "CCLI", PS_VariablesGlobales.Globales.sCadenaDeConexionBD);
			sSQL = "UPDATE tblCatClientes SET FEC_UPAG=" + PS_Formatos.Formatos.GenerarFecha(System.DateTime.Now,
					PS_VariablesGlobales.Globales.bytManejadorBD);
			// The balance is raised by the total with tax, the same as the header's balance.
			sSQL = sSQL + ",SAL_CLI=SAL_CLI+" + CargoAbono + " WHERE COD_CLI='" + EscapaTexto(CodigoCliente) + "';";
			Ejecuta(sSQL);

		}

		/// <summary>
		/// Duplica las comillas simples de un texto que se incluye en una sentencia SQL
		/// </summary>
		/// <param name="valor">Texto a incluir en la sentencia</param>
		/// <returns> Regresa el texto seguro para la sentencia </returns>
		private static string EscapaTexto(string valor)
		{
			// Null becomes an empty string. Doubling single quotes keeps the text inside one SQL
			// string literal.
			return valor == null ? "" : valor.Replace("'", "''");
		}

		/// <summary>
		/// Metodo para regresar un DataTable 
		/// </summary>
		/// <param name="sentencia">Parametro de entrada de la consulta SQL</param>
		/// <returns> Regresa un Datatable </returns>
		internal DataTable Busca(string sentencia)
        {
            DataTable dTable;
            DbConnection Conn = null;

            // Each call opens and closes its own connection, so separate calls do not share a
            // transaction.
            Conn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD, PS_VariablesGlobales.Globales.bytManejadorBD);
            dTable = PS_Conexiones.Conexiones.DevuelveDataTable(Conn, sentencia);
            Conn.Close();
            return dTable;

        }
        /// <summary>
        /// Metodo para ejecutar un sql sentencia sin retornar datos (Insert, Delete, Update, Etc)
        /// </summary>
        /// <param name="sentencia">Parametro de entrada de la consulta SQL</param>
        private void Ejecuta(string sentencia)
        {
            DbConnection Conn = null;

            Conn = PS_Conexiones.Conexiones.Conexion(PS_VariablesGlobales.Globales.sCadenaDeConexionBD,
                PS_VariablesGlobales.Globales.bytManejadorBD);

            PS_Conexiones.Conexiones.EjecutaSentencia(Conn, sentencia);
            Conn.Close();
        }

        /// <summary>
        /// Metodo para calcular el Iva
        /// </summary>
        /// <param name="Importe">Total del importe</param>
        /// <param name="iva">Es el valor del impuesto calculado</param>
        /// <returns> Regresa con el Iva agregado al importe </returns>
        internal decimal SumaIva(decimal Importe, decimal iva)
        {
            // The rate is a percentage. For example, 100 with 16 gives 116.
            return Importe + (Importe * (iva / 100));
        }


    }
}
