/*
 * Tests clsOperacion against the database. The constructor points Globales at it and sets the
 * user, cash box and branch statics of clsCargoClientes. It also seeds one branch, the CCLI and
 * CARG folios, and client C1 with PLA_CRE 15 and balance 50. GrabaCargo records a charge of 100
 * plus 16 % through GrabarCargo, and the tests read back the header, the advanced folios and the
 * balance. A third test builds a TreeView of groups and their subgroups.
 */
using System;
using System.Windows.Forms;
using PS_CargoClientes;
using PS_VariablesGlobales;
using Xunit;

namespace Pruebas
{
    public class Parte004Pruebas
    {
        public Parte004Pruebas()
        {
            Globales.sCadenaDeConexionBD = BaseDatos.sCadena;
            Globales.bytManejadorBD = 4;
            clsCargoClientes.sUsuReg = "CAJERO";
            clsCargoClientes.iCajaCXC = 3;
            clsCargoClientes.sCodSucu = "SUC1";
            BaseDatos.Ejecuta("DELETE FROM tblParametrosGenerales", "INSERT INTO tblParametrosGenerales (COD_SUCU) VALUES ('SUC1')",
                "DELETE FROM tblTipoConcepto", "INSERT INTO tblTipoConcepto (COD_TIP, FOL_TIP, FOL_EXTRA, AGOTADO) VALUES ('CCLI', '000041', '', 0)",
                "DELETE FROM tblConceptos", "INSERT INTO tblConceptos (COD_CON, FOL_CON, FOL_EXTRA, AGOTADO) VALUES ('CARG', 'A0099', '', 0)",
                "DELETE FROM tblEncCargosAbonos", "DELETE FROM tblCatClientes",
                "INSERT INTO tblCatClientes (COD_CLI, NOM_CLI, PLA_CRE, SAL_CLI) VALUES ('C1', 'Juan', 15, 50)");
        }

        /// <summary>
        /// GrabarCargo takes the date as a DateTimePicker, so one is built with a fixed value.
        /// SumaIva(100, 16) supplies the amount with tax that the first test expects as IMP_DOC 116
        /// with IVA_DOC 16.
        /// </summary>
        private static void GrabaCargo(string sCliente)
        {
            clsOperacion operacion = new clsOperacion();
            DateTimePicker dtpFecha = new DateTimePicker();
            dtpFecha.Value = new DateTime(2026, 12, 1);

            operacion.GrabarCargo(1, 100m, sCliente, "CARG", dtpFecha, operacion.SumaIva(100m, 16m), 16m);
        }

        [Fact]
        public void GrabarCargoEscribeElEncabezadoAvanzaLosFoliosYSubeElSaldo()
        {
            GrabaCargo("C1");

            // Folios are branch + code + current folio: SUC1 + CARG + A0099 gives FOL_DOC, and
            // SUC1 + CCLI + 000041 gives FOL_GRL. Each folio then advances by one, keeping its
            // width and letter prefix, and the balance goes from 50 to 50 + 116 = 166.
            Assert.Equal("SUC1CCLI000041|CARG|C1|2026-12-01|116.0000|16.0000|15|CAJERO|3|SUC1",
                BaseDatos.Valor("SELECT CONCAT_WS('|', FOL_GRL, COD_CON, COD_CLI, FEC_DOC, IMP_DOC, IVA_DOC, PLA_PAG, COD_USU, COD_CAJ, COD_SUCU) FROM tblEncCargosAbonos WHERE FOL_DOC='SUC1CARGA0099'"));
            Assert.Equal("A0100", BaseDatos.Valor("SELECT FOL_CON FROM tblConceptos WHERE COD_CON='CARG'"));
            Assert.Equal("000042", BaseDatos.Valor("SELECT FOL_TIP FROM tblTipoConcepto WHERE COD_TIP='CCLI'"));
            Assert.Equal("166.0000", BaseDatos.Valor("SELECT SAL_CLI FROM tblCatClientes WHERE COD_CLI='C1'"));
        }

        [Fact]
        public void GrabarCargoDeClienteInexistenteGrabaSinPlazoYNoTocaSaldos()
        {
            GrabaCargo("NOEXISTE");

            // NOEXISTE has no row in tblCatClientes, so the header takes term 0 and no balance
            // changes.
            Assert.Equal("0", BaseDatos.Valor("SELECT PLA_PAG FROM tblEncCargosAbonos WHERE FOL_DOC='SUC1CARGA0099' AND COD_CLI='NOEXISTE'"));
            Assert.Equal("50.0000", BaseDatos.Valor("SELECT SAL_CLI FROM tblCatClientes WHERE COD_CLI='C1'"));
        }

        [Fact]
        public void ArbolActualizacionPoneGruposConSusSubgrupos()
        {
            BaseDatos.Ejecuta("DELETE FROM tblGrupos", "DELETE FROM tblAgrupaciones",
                "INSERT INTO tblGrupos (COD_GPO, DES_GPO) VALUES (1, 'Bebidas'), (2, 'Comida'), (3, 'Vacio')",
                "INSERT INTO tblAgrupaciones (COD_AGR, COD_GPO, DES_AGR) VALUES (10, 1, 'Refrescos'), (11, 1, 'Jugos'), (20, 2, 'Tortas')");
            TreeView arbol = new TreeView();

            // The second query ends in COD_GPO= because each group's code is appended to fetch its
            // subgroups. Subgroup nodes get COD_AGR as Name and DES_AGR as Text, and a group with
            // no rows gets no children.
            new clsOperacion().ArbolActualizacion(arbol, "SELECT COD_GPO, DES_GPO FROM tblGrupos ORDER BY COD_GPO",
                "SELECT COD_GPO, COD_AGR, DES_AGR FROM tblAgrupaciones WHERE COD_GPO=");

            Assert.Equal(new[] { "Bebidas", "Comida", "Vacio" }, new[] { arbol.Nodes[0].Text, arbol.Nodes[1].Text, arbol.Nodes[2].Text });
            Assert.Equal("10 Refrescos,11 Jugos", arbol.Nodes[0].Nodes[0].Name + " " + arbol.Nodes[0].Nodes[0].Text + "," + arbol.Nodes[0].Nodes[1].Name + " " + arbol.Nodes[0].Nodes[1].Text);
            Assert.Equal("Tortas", arbol.Nodes[1].Nodes[0].Text);
            Assert.Empty(arbol.Nodes[2].Nodes);
            // Groups and subgroups both come out checked.
            Assert.True(arbol.Nodes[0].Checked && arbol.Nodes[0].Nodes[0].Checked);
        }
    }
}
