/*
 * UI tests for FrmConsultas, the article query by code range and taxes, and for its paged report.
 * The constructor points the global connection at the test database, seeds three taxes, empties
 * articles and units, then shows the form. Tests set controls found by name and click buttons.
 * Renglones flattens the result grid into comma-joined rows. Dialogs that block inside a click are
 * answered by ConVentanas, whose UI-thread timer keeps ticking in the modal loop. TextoMensaje
 * reads a message box's texts through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxVIEWPR32Lib;
using PSDefinicionImpuestos;
using PS_VariablesGlobales;
using Xunit;

namespace Pruebas
{
    public class Parte008Pruebas : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the form exists before the
        /// globals and seed data below are set. Show runs only after they are in place.
        /// </summary>
        private readonly FrmConsultas frmConsultas = new FrmConsultas();

        public Parte008Pruebas()
        {
            Globales.sCadenaDeConexionBD = BaseDatos.sCadena;
            Globales.bytManejadorBD = 4;
            BaseDatos.Ejecuta("DELETE FROM tblImpuestos", "INSERT INTO tblImpuestos (COD_IMP, DES_IMP, POR_IMP) VALUES (0, 'SIN IMPUESTO', 0), (1, 'IVA', 16), (2, 'IEPS', 8)",
                "DELETE FROM tblCatArticulos", "DELETE FROM tblUndCosPreArt");
            frmConsultas.Show();
        }

        public void Dispose()
        {
            frmConsultas.Dispose();
        }

        private static T Control<T>(Form frm, string sNombre) where T : Control
        {
            // Searches nested containers as well. A name that is not found makes the [0] index
            // throw.
            return (T)frm.Controls.Find(sNombre, true)[0];
        }

        /// <summary>
        /// Corre la acción y pasa a responde la ventana modal de más arriba cada vez que el timer
        /// la ve abierta.
        /// </summary>
        private static void ConVentanas(Action accion, Action<Form> responde)
        {
            // A Windows Forms timer ticks on the UI thread. It keeps ticking while accion sits in
            // a ShowDialog loop, which pumps messages. If accion opens no modal window, responde
            // is never called.
            Timer tmrVentanas = new Timer { Interval = 100 };
            tmrVentanas.Tick += (sender, e) =>
            {
                // Takes the most recently opened modal form. The same window is handed to responde
                // on every tick until it closes, so each responder must close it or guard against
                // repeats.
                Form ventana = Application.OpenForms.Cast<Form>().LastOrDefault(frm => frm.Modal);
                if (ventana != null)
                {
                    responde(ventana);
                }
            };
            tmrVentanas.Start();
            accion();
            tmrVentanas.Stop();
        }

        /// <summary>
        /// Los textos de un MessageBox abierto (el mensaje está en un campo privado del formulario).
        /// </summary>
        private static string TextoMensaje(Form ventana)
        {
            // Joins every private instance string field with "|", so the message text and caption
            // both appear. Tests only check that a phrase is contained.
            return string.Join("|", ventana.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(campo => campo.FieldType == typeof(string)).Select(campo => campo.GetValue(ventana)));
        }

        private string[] Renglones()
        {
            // Cells are joined with commas and null values become empty, as in "Z1,Zeta,,".
            return Control<DataGridView>(frmConsultas, "dgwMuestra").Rows.Cast<DataGridViewRow>()
                .Select(renglon => string.Join(",", renglon.Cells.Cast<DataGridViewCell>().Select(celda => celda.Value))).ToArray();
        }

        [Fact]
        public void BuscaPorRangoEImpuesto2ConSusDescripcionesYSoloConImpuestoEnImporte()
        {
            // Only A3 has second tax 0. Of the unit rows, only A4 has units with IMPTO_IMP 1.
            BaseDatos.Ejecuta("INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, DES2_ART, COD_IMP, IMP2_ART) VALUES " +
                "('A1', 'Uno', '', 1, 2), ('A2', 'Dos', '', 1, 2), ('A3', 'Tres', '', 0, 0), ('A4', 'Cuatro', '', 0, 2), ('A5', 'Cinco', '', 1, 2)",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, IMPTO_IMP) VALUES ('A4', 'PZA', 1), ('A4', 'CAJA', 1), ('A2', 'PZA', 0)");
            // Code range A2 to A4, filtered on second tax at combo index 2, which matches IEPS
            // (code 2).
            Control<TextBox>(frmConsultas, "txtDe").Text = "A2";
            Control<TextBox>(frmConsultas, "txtA").Text = "A4";
            Control<CheckBox>(frmConsultas, "chkImpuesto2").Checked = true;
            Control<ComboBox>(frmConsultas, "cmbImpuesto2").SelectedIndex = 2;

            Control<Button>(frmConsultas, "btnBusca").PerformClick();
            // Each row holds code, description, name of COD_IMP and name of IMP2_ART. A3 is
            // dropped because its second tax is 0.
            Assert.Equal(new[] { "A2,Dos,IVA,IEPS", "A4,Cuatro,SIN IMPUESTO,IEPS" }, Renglones());
            // Static value on FrmReporte left by this filter combination.
            Assert.Equal(14, FrmReporte.FiltroTitulo);

            // Also requires a unit with IMPTO_IMP set. A2's only unit has 0, so only A4 remains.
            Control<CheckBox>(frmConsultas, "chkImptoImpte").Checked = true;
            Control<Button>(frmConsultas, "btnBusca").PerformClick();
            Assert.Equal(new[] { "A4,Cuatro,SIN IMPUESTO,IEPS" }, Renglones());
        }

        [Fact]
        public void UnImpuestoQueNoEstaEnLaTablaQuedaComoLoDioLaConsulta()
        {
            BaseDatos.Ejecuta("INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, DES2_ART, COD_IMP, IMP2_ART) VALUES ('Z1', 'Zeta', '', 9, 7)");
            Control<TextBox>(frmConsultas, "txtDe").Text = "Z";

            Control<Button>(frmConsultas, "btnBusca").PerformClick();
            // Tax codes 9 and 7 are not in tblImpuestos, so both name cells come back empty
            // instead of failing the search.
            Assert.Equal(new[] { "Z1,Zeta,," }, Renglones());
        }

        [Fact]
        public void ElReporteHaceUnaPaginaPor65ArticulosPasaALaSiguienteYLaGrabaEnTEMP()
        {
            // The old file is deleted so the size check at the end proves a fresh write.
            // CreateDirectory does nothing if the folder already exists.
            string sRuta = Application.StartupPath;
            Directory.CreateDirectory(Path.Combine(sRuta, "TEMP"));
            File.Delete(Path.Combine(sRuta, "TEMP", "pagina.emf"));
            // seq_1_to_66 is a MariaDB sequence table giving 66 rows, B1 to B66. At 65 articles
            // per page that makes 2 pages. The company row supplies the report header.
            BaseDatos.Ejecuta("INSERT INTO tblCatArticulos (COD1_ART, DES1_ART, DES2_ART, COD_IMP, IMP2_ART) " +
                "SELECT CONCAT('B', seq), 'Artículo', '', 1, 0 FROM seq_1_to_66",
                "DELETE FROM tblEmpresa", "INSERT INTO tblEmpresa (COD_EMPRESA, NOM_EMP, DIR1_EMP, RFC1_EMP, TEL1_EMP) VALUES (1, 'La Tienda', 'Centro', 'XAXX010101000', '555')");
            Control<Button>(frmConsultas, "btnBusca").PerformClick();
            int iPaginas = 0, iPaginaActual = 0;
            string sMensaje = "";

            ConVentanas(() => Control<Button>(frmConsultas, "btnImprime").PerformClick(), ventana =>
            {
                // The iPaginas == 0 guard keeps later ticks from clicking again while the report
                // stays open.
                if (ventana is FrmReporte && iPaginas == 0)
                {
                    AxViewPro visor = Control<AxViewPro>(ventana, "axViewPro1");
                    iPaginas = visor.TotalPages;
                    // Moves to page 2, which is read back as CurrentPage.
                    Control<Button>(ventana, "btnPáginaSiguiente").PerformClick();
                    iPaginaActual = visor.CurrentPage;
                    // Fuera del Tick, que no vuelve a correr mientras no termine.
                    ventana.BeginInvoke((Action)(() =>
                    {
                        // Saving opens the name prompt, answered below with "pagina", and then a
                        // confirmation message that the last branch captures. Closing the report
                        // ends the print click.
                        Control<Button>(ventana, "btnGuardar").PerformClick();
                        ventana.Close();
                    }));
                }
                else if (ventana is FrmCuadroNombre)
                {
                    Control<TextBox>(ventana, "txtNombre").Text = "pagina";
                    Control<Button>(ventana, "btnAceptar").PerformClick();
                }
                else if (!(ventana is FrmReporte))
                {
                    sMensaje = TextoMensaje(ventana);
                    ventana.Close();
                }
            });

            // Two pages in total, and the viewer reached page 2.
            Assert.Equal(new[] { 2, 2 }, new[] { iPaginas, iPaginaActual });
            Assert.Contains("Se grabó la página: 2", sMensaje);
            Assert.True(new FileInfo(Path.Combine(sRuta, "TEMP", "pagina.emf")).Length > 0);
        }

        [Fact]
        public void AvisaSiNoHayConsultaParaElReporteOSiFaltaElegirElImpuesto()
        {
            string sMensaje = "";
            // Responder shared by both calls below: it keeps the message text and closes the box.
            Action<Form> cierraMensaje = ventana =>
            {
                sMensaje = TextoMensaje(ventana);
                ventana.Close();
            };

            // The private handler is invoked through reflection with a null sender. PerformClick
            // raises Click only when the button can be selected, so this reaches the handler
            // directly.
            ConVentanas(() => typeof(FrmConsultas).GetMethod("btnImprime_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frmConsultas, new object[] { null, EventArgs.Empty }), cierraMensaje);
            Assert.Contains("Es necesario realizar consulta para ver el reporte", sMensaje);

            // Ticking the first tax without choosing a value makes the search stop with a message
            // and leaves the grid empty.
            Control<CheckBox>(frmConsultas, "chkImpuesto1").Checked = true;
            ConVentanas(() => Control<Button>(frmConsultas, "btnBusca").PerformClick(), cierraMensaje);
            Assert.Contains("Favor de seleccionar el dato del impuesto1", sMensaje);
            Assert.Empty(Renglones());
        }
    }
}
