/*
 * Tests for the recipe modifier editor FrmModificadores, the ingredient list editor
 * FrmListaIngredientes, and direct clsDAL calls. The constructor points clsDAL at the test
 * database and wipes the tables these screens use. It then seeds a modifiable recipe HAMB with
 * four ingredients and a modifiable COMBO that contains HAMB. A non-modifiable FIJA, one optional
 * modifier (QUESO, cost 5) and list 7 "Salsas" complete the data. Tests drive private handlers
 * through Formas.Llama and Campo. RespondeVentanas answers modal dialogs from the fields
 * bRespuesta, sTeclado and accionLista, and records message texts in order so tests can compare
 * the whole sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TordaVo;
using Xunit;
using static Pruebas.Formas;

namespace Pruebas
{
    /// <summary>
    /// FrmModificadores y FrmListaIngredientes manejados por sus propios eventos. Un timer contesta
    /// las ventanas modales (mensajes, teclado, listas) mientras la pantalla las espera.
    /// </summary>
    public class Parte009Pruebas : IDisposable
    {
        /// <summary>
        /// Created in the constructor after the timer starts, so dialogs opened while the form
        /// loads are answered too.
        /// </summary>
        private readonly FrmModificadores frmModificadores;
        private readonly Timer tmrRespuestas = new Timer();
        /// <summary>
        /// Each modal form is handled once. A dialog still open on the next 50 ms tick would
        /// otherwise be clicked again.
        /// </summary>
        private readonly List<Form> lstAtendidas = new List<Form>();
        private readonly List<string> lstMensajes = new List<string>();
        /// <summary>
        /// Chooses which button answers a FrmMessageBox: cmdSi when true, cmdNo when false.
        /// </summary>
        private bool bRespuesta = true;
        /// <summary>
        /// Text typed into any other modal form, which is treated as the on-screen keyboard.
        /// </summary>
        private string sTeclado = "";
        /// <summary>
        /// By default a list editor opened from the modifier screen is closed without changes.
        /// </summary>
        private Action<Form> accionLista = frm => frm.Close();

        public Parte009Pruebas()
        {
            // Set before the form is created, so its loading reads the test database.
            clsDAL.EstableceCadenaConexion(BaseDatos.sCadena);
            // Only POLLO and BBQ have unit rows. They supply the units PZA and ML that
            // interchangeables and list items pick up.
            BaseDatos.Ejecuta("DELETE FROM tblCatArticulos", "DELETE FROM tblUndCosPreArt", "DELETE FROM tblEncPaquetes",
                "DELETE FROM tblRenPaquetes", "DELETE FROM tblModificadores", "DELETE FROM tblIntercambiables",
                "DELETE FROM tblListasSeleccNombre", "DELETE FROM tblListasSeleccionables",
                "INSERT INTO tblCatArticulos (COD1_ART, DES1_ART) VALUES ('CARNE', 'Carne'), ('PAN', 'Pan'), ('SALSA', 'Salsa'), ('QUESO', 'Queso'), ('POLLO', 'Pollo'), ('BBQ', 'Salsa BBQ'), ('HAMB', 'Hamburguesa')",
                "INSERT INTO tblUndCosPreArt (COD1_ART, COD_UND, EQV_UND) VALUES ('POLLO', 'PZA', 1), ('BBQ', 'ML', 1)",
                "INSERT INTO tblEncPaquetes (COD1_PAQ, DES1_PAQ, REC_MODIF) VALUES ('HAMB', 'Hamburguesa', 1), ('COMBO', 'Combo', 1), ('FIJA', 'Fija', 0)",
                "INSERT INTO tblRenPaquetes (COD1_PAQ, COD1_ART, CAN_ART, COD_UND) VALUES ('HAMB', 'CARNE', 1, 'KG'), ('HAMB', 'PAN', 1, 'PZA'), ('HAMB', 'SALSA', 1, 'ML'), ('HAMB', 'QUESO', 1, 'REB'), ('COMBO', 'HAMB', 1, 'PZA'), ('FIJA', 'PAN', 1, 'PZA')",
                "INSERT INTO tblModificadores (COD_PAQ, COD_ART, TIPO_MOD, COSTO_ADI, LISTA, CANT_MAX, ORDEN_MOD) VALUES ('HAMB', 'QUESO', 1, 5, 0, 0, 1)",
                "INSERT INTO tblListasSeleccNombre (COD_LISTA, NOM_LISTA) VALUES (7, 'Salsas')");
            tmrRespuestas.Interval = 50;
            tmrRespuestas.Tick += RespondeVentanas;
            tmrRespuestas.Start();
            frmModificadores = new FrmModificadores();
            frmModificadores.Show();
        }

        public void Dispose()
        {
            tmrRespuestas.Dispose();
            frmModificadores.Dispose();
        }

        private void RespondeVentanas(object sender, EventArgs e)
        {
            // ToList takes a snapshot, because answering a dialog closes it and changes OpenForms
            // during the loop.
            foreach (Form frm in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !lstAtendidas.Contains(f)).ToList())
            {
                lstAtendidas.Add(frm);
                if (frm is FrmMessageBox)
                {
                    // Label texts are taken from top to bottom and joined with spaces.
                    lstMensajes.Add(string.Join(" ", frm.Controls.OfType<Label>().OrderBy(l => l.Top).Select(l => l.Text)));
                    ((Button)frm.Controls[bRespuesta ? "cmdSi" : "cmdNo"]).PerformClick();
                }
                else if (frm is FrmListaIngredientes)
                {
                    accionLista(frm);
                }
                else
                {
                    // Assumes a keyboard layout: the first TextBox and a button captioned Aceptar.
                    // Any other modal form makes First throw inside the tick.
                    frm.Controls.OfType<TextBox>().First().Text = sTeclado;
                    frm.Controls.OfType<Button>().First(b => b.Text == "Aceptar").PerformClick();
                }
            }
        }

        private DataGridView dgvIngredientes { get { return frmModificadores.dgvIngredientes; } }

        /// <summary>
        /// Escribe el código y da Enter, como el usuario.
        /// </summary>
        private void CargaReceta(string sCodigo)
        {
            TextBox txtCodigo = Campo<TextBox>(frmModificadores, "txtCodigo");
            txtCodigo.Text = sCodigo;
            // Enter is passed to the private KeyDown handler, which loads the recipe typed in.
            Llama(frmModificadores, "txtCodigo_KeyDown", txtCodigo, new KeyEventArgs(Keys.Enter));
        }

        private int Renglon(string sArticulo)
        {
            // Matches on column 0, the article code. A missing code throws
            // InvalidOperationException.
            return dgvIngredientes.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == sArticulo).Index;
        }

        /// <summary>
        /// Pone el tipo y luego los demás valores (costo, selección, lista, cantidad, orden) del
        /// ingrediente, con el renglón como actual; null deja la celda como está.
        /// </summary>
        private void PonModificador(string sArticulo, string sTipo, params string[] arrValores)
        {
            int iRenglon = Renglon(sArticulo);
            // Column 1 is only used to move the current row. Column 2 holds the type.
            dgvIngredientes.CurrentCell = dgvIngredientes.Rows[iRenglon].Cells[1];
            dgvIngredientes.Rows[iRenglon].Cells[2].Value = sTipo;
            // Values map in order to columns 3 to 7. Fewer values leave the later columns alone,
            // and more than five would run past the array.
            int[] arrColumnas = { 3, 4, 5, 6, 7 };
            for (int i = 0; i < arrValores.Length; i++)
            {
                if (arrValores[i] != null)
                {
                    dgvIngredientes.Rows[iRenglon].Cells[arrColumnas[i]].Value = arrValores[i];
                }
            }
        }

        private void Guarda()
        {
            // The save handler is called with a null sender.
            Llama(frmModificadores, "cmdGuardar_Click", null, EventArgs.Empty);
        }

        private string Grid()
        {
            // Columns 0, 2, 3, 5, 6 and 7 (code, type, cost, list, quantity, order) joined with
            // "|", and rows joined with commas. Null cells come out empty.
            return string.Join(",", dgvIngredientes.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells[0].Value, r.Cells[2].Value, r.Cells[3].Value, r.Cells[5].Value, r.Cells[6].Value, r.Cells[7].Value)));
        }

        [Fact]
        public void CargarRecetaMuestraIngredientesYRechazaLasNoModificables()
        {
            CargaReceta("HAMB");

            Assert.Equal("Hamburguesa", Campo<TextBox>(frmModificadores, "txtDescripcion").Text);
            // Ingredients appear in recipe order. QUESO shows its stored modifier: Opcional, cost
            // 5.0000, order 1.
            Assert.Equal("CARNE|Ninguno||||,PAN|Ninguno||||,SALSA|Ninguno||||,QUESO|Opcional|5.0000|||1", Grid());
            Assert.True(Campo<Button>(frmModificadores, "cmdGuardar").Enabled);

            // FIJA has REC_MODIF 0, so the screen empties itself, disables saving and shows
            // exactly one message.
            CargaReceta("FIJA");
            Assert.Equal("Receta no encontrada", Campo<TextBox>(frmModificadores, "txtDescripcion").Text);
            Assert.Equal(0, dgvIngredientes.Rows.Count);
            Assert.False(Campo<Button>(frmModificadores, "cmdGuardar").Enabled);
            Assert.Equal(new[] { "La receta especificada no es una receta modificable." }, lstMensajes);
        }

        [Fact]
        public void GuardarEscribeCadaTipoYSeVeAlRecargar()
        {
            CargaReceta("HAMB");
            // CARNE becomes interchangeable with POLLO as its choice, cost 2 and order 2.
            PonModificador("CARNE", "Intercambiable", "2", "POLLO", null, null, "2");
            PonModificador("PAN", "Opcional", "4", null, null, null, "3");
            PonModificador("SALSA", "Seleccionable", "3", null, "Salsas", "2", "4");
            // Setting QUESO to Ninguno removes its modifier row on save.
            PonModificador("QUESO", "Ninguno");

            Guarda();

            Assert.Empty(lstMensajes);
            Assert.Equal("", Campo<TextBox>(frmModificadores, "txtCodigo").Text);
            // Types are stored as numbers: Opcional 1, Intercambiable 2, Seleccionable 3. The
            // interchangeable row keeps cost 0 because its cost goes to tblIntercambiables. The
            // list is stored by its code 7, not its name.
            Assert.Equal("CARNE|2|0.0000|0|0|2,PAN|1|4.0000|0|0|3,SALSA|3|3.0000|7|2|4",
                BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT_WS('|', COD_ART, TIPO_MOD, COSTO_ADI, LISTA, CANT_MAX, ORDEN_MOD) ORDER BY ORDEN_MOD) FROM tblModificadores WHERE COD_PAQ='HAMB'"));
            // The chosen article's unit, PZA, is taken from tblUndCosPreArt.
            Assert.Equal("CARNE|POLLO|2.0000|PZA", BaseDatos.Valor("SELECT CONCAT_WS('|', COD_ART, COD_INT, COS_ADI, UND_INT) FROM tblIntercambiables"));
            // Flags written on the recipe lines are optional, interchangeable and list, in that
            // order. QUESO is back to all zeros.
            Assert.Equal("CARNE:0 1 0,PAN:1 0 0,QUESO:0 0 0,SALSA:0 0 1", BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT(COD1_ART, ':', MODIF_OPC, ' ', MODIF_INT, ' ', MODIF_LISTA) ORDER BY COD1_ART) FROM tblRenPaquetes WHERE COD1_PAQ='HAMB'"));

            CargaReceta("HAMB");
            // After reloading, rows without a modifier come first, then the modifiers by
            // ORDEN_MOD. The interchangeable row shows cost 0.0000.
            Assert.Equal("QUESO|Ninguno||||,CARNE|Intercambiable|0.0000|||2,PAN|Opcional|4.0000|||3,SALSA|Seleccionable|3.0000|Salsas|2|4", Grid());
        }

        [Fact]
        public void IntercambiablesSeAgreganConSusReglasYSeQuitanAlGuardar()
        {
            // Turns the seeded modifier row into CARNE as interchangeable and gives it a stored
            // choice BBQ at cost 1 in ML.
            BaseDatos.Ejecuta("INSERT INTO tblIntercambiables (COD_PAQ, COD_ART, COD_INT, COS_ADI, UND_INT) VALUES ('HAMB', 'CARNE', 'BBQ', 1, 'ML')",
                "UPDATE tblModificadores SET COD_ART='CARNE', TIPO_MOD=2");
            CargaReceta("HAMB");
            DataGridView dgvSelecciones = Campo<DataGridView>(frmModificadores, "dgvSelecciones");
            // Lower-case "carne" still matches the base ingredient and is refused. "NADA" adds
            // nothing and leaves no message, and "BBQ" is already loaded.
            PonModificador("CARNE", "Intercambiable", null, "carne");
            PonModificador("CARNE", "Intercambiable", null, "NADA");
            PonModificador("CARNE", "Intercambiable", null, "BBQ");
            // The cost is written before the selection, so POLLO is added at 1.5 with its unit
            // PZA.
            PonModificador("CARNE", "Intercambiable", "1.5", "POLLO");
            Assert.Equal(new[] { "El ingrediente BASE no puede ser parte de la lista.", "El ingrediente ya existe. No es posible agregarlo." }, lstMensajes);
            Assert.Equal("Salsa BBQ 1.0000 ML,Pollo 1.5000 PZA", string.Join(",", dgvSelecciones.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value + " " + r.Cells[3].Value)));

            dgvSelecciones.CurrentCell = dgvSelecciones.Rows[0].Cells[1];
            // The Enter handler makes the selections grid the target, so EliminaIngredienteActual
            // removes BBQ there. Entering the ingredients grid afterwards switches the target
            // back.
            Llama(frmModificadores, "dgvSelecciones_Enter", dgvSelecciones, EventArgs.Empty);
            Llama(frmModificadores, "EliminaIngredienteActual");
            Llama(frmModificadores, "dgvIngredientes_Enter", dgvIngredientes, EventArgs.Empty);
            PonModificador("CARNE", "Intercambiable", null, null, null, null, "1");
            // Saving replaces the stored choices, so BBQ is gone from the table.
            Guarda();

            Assert.Equal("CARNE|POLLO|1.5000|PZA", BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT_WS('|', COD_ART, COD_INT, COS_ADI, UND_INT)) FROM tblIntercambiables"));
        }

        [Fact]
        public void GuardarTrasUnRechazoNoRepiteLosIntercambiables()
        {
            CargaReceta("HAMB");
            PonModificador("CARNE", "Intercambiable", "2", "POLLO", null, null, "2");
            PonModificador("SALSA", "Seleccionable", "", null, "Salsas", "2", "4");
            // This save is rejected because SALSA has no cost. The next save succeeds after the
            // cost is filled in.
            Guarda();
            dgvIngredientes.CurrentCell = dgvIngredientes.Rows[Renglon("CARNE")].Cells[1];
            PonModificador("SALSA", "Seleccionable", "3");
            Guarda();

            // A single CARNE/POLLO row shows that the rejected save left no duplicate choice
            // behind.
            Assert.Equal("CARNE|POLLO", BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT_WS('|', COD_ART, COD_INT)) FROM tblIntercambiables"));
            CargaReceta("HAMB");
            // Making CARNE current loads its stored choices into the selections grid.
            dgvIngredientes.CurrentCell = dgvIngredientes.Rows[Renglon("CARNE")].Cells[1];
            Assert.Equal("POLLO", Campo<DataGridView>(frmModificadores, "dgvSelecciones").Rows[0].Cells[0].Value);
        }

        [Fact]
        public void BorrarIngredientePreguntaYLoDejaFueraAlGuardar()
        {
            CargaReceta("HAMB");
            // Marks the ingredients grid as the one removals act on.
            Llama(frmModificadores, "dgvIngredientes_Enter", dgvIngredientes, EventArgs.Empty);
            dgvIngredientes.CurrentCell = dgvIngredientes.Rows[Renglon("QUESO")].Cells[1];
            // Answering No to the confirmation keeps all four rows. The second call answers Yes
            // and removes QUESO.
            bRespuesta = false;
            Llama(frmModificadores, "EliminaIngredienteActual");
            Assert.Equal(4, dgvIngredientes.Rows.Count);

            bRespuesta = true;
            Llama(frmModificadores, "EliminaIngredienteActual");
            Assert.Equal(3, dgvIngredientes.Rows.Count);
            Guarda();

            // QUESO was the only modifier, so removing it and saving leaves none.
            Assert.Equal("0", BaseDatos.Valor("SELECT COUNT(*) FROM tblModificadores"));
            Assert.Equal(new[] { "¿Está seguro que desea quitar el ingrediente?", "¿Está seguro que desea quitar el ingrediente?" }, lstMensajes);
        }

        [Fact]
        public void F3AlCargarBorraDelGridDeIngredientes()
        {
            CargaReceta("HAMB");

            // F3 goes through the same confirmation and removes the current row.
            Llama(frmModificadores, "frmModificadores_KeyDown", frmModificadores, new KeyEventArgs(Keys.F3));

            Assert.Equal(new[] { "¿Está seguro que desea quitar el ingrediente?" }, lstMensajes);
            Assert.Equal(3, dgvIngredientes.Rows.Count);
        }

        [Theory]
        [InlineData("SALSA", "Seleccionable", "", "Salsas", "2", "4", "Debe definir un costo para los ingredientes seleccionables.")]
        [InlineData("SALSA", "Seleccionable", "3", "", "2", "4", "Debe definir una lista para los ingredientes seleccionables.")]
        [InlineData("SALSA", "Seleccionable", "3", "Salsas", "", "4", "Debe definir la cant. máxima de ingredientes seleccionables.")]
        [InlineData("PAN", "Opcional", "3", "", "", "", "Debe definir el orden de los ingredientes modificables.")]
        [InlineData("CARNE", "Intercambiable", "3", "", "", "4", "Debe seleccionar al menos un ingrediente de la lista.")]
        [InlineData("HAMB", "Opcional", "3", "", "", "4", "El componente del paquete no puede ser un modificador.")]
        public void GuardarRechazaRenglonesIncompletos(string sArticulo, string sTipo, string sCosto, string sLista, string sCantidad, string sOrden, string sMensaje)
        {
            // The HAMB case loads COMBO, whose component HAMB is itself a recipe. Every other case
            // edits HAMB.
            CargaReceta(sArticulo == "HAMB" ? "COMBO" : "HAMB");
            PonModificador(sArticulo, sTipo, sCosto, null, sLista, sCantidad, sOrden);

            Guarda();

            // Only the first message is checked, and the table still holds just QUESO, so a
            // rejected save writes nothing.
            Assert.Equal(sMensaje, lstMensajes.First());
            Assert.Equal("QUESO", BaseDatos.Valor("SELECT GROUP_CONCAT(COD_ART) FROM tblModificadores"));
        }

        [Fact]
        public void ListasSeCreanEditanYBorranYElComboSeRecarga()
        {
            // With no lists stored, the new list gets code 1.
            BaseDatos.Ejecuta("DELETE FROM tblListasSeleccNombre");
            FrmListaIngredientes frmListas = new FrmListaIngredientes();
            frmListas.Show();
            Llama(frmListas, "cmdNueva_Click", null, EventArgs.Empty);
            Campo<TextBox>(frmListas, "txtNombre").Text = "Aderezos";
            TextBox txtArticulo = Campo<TextBox>(frmListas, "txtArticulo");
            // "bbq" is matched without regard to case and stored as BBQ, which makes the later
            // "BBQ" a duplicate. "NADA" is reported with its code.
            foreach (string sArticulo in new[] { "bbq", "POLLO", "BBQ", "NADA" })
            {
                txtArticulo.Text = sArticulo;
                Llama(frmListas, "txtArticulo_KeyDown", txtArticulo, new KeyEventArgs(Keys.Enter));
            }
            Llama(frmListas, "cmdGuardar_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "El ingrediente ya existe. No es posible agregarlo.", "El ingrediente no existe. NADA" }, lstMensajes);
            // Each item gets quantity 1.0000 and its unit from tblUndCosPreArt.
            Assert.Equal("1|Aderezos|BBQ 1.0000 ML,POLLO 1.0000 PZA", BaseDatos.Valor("SELECT CONCAT(n.COD_LISTA, '|', NOM_LISTA, '|', GROUP_CONCAT(CONCAT_WS(' ', COD_ART, CANT_ING, UND_ING) ORDER BY COD_ART)) FROM tblListasSeleccNombre n JOIN tblListasSeleccionables s ON s.COD_LISTA = n.COD_LISTA GROUP BY n.COD_LISTA"));

            // Runs inside the list editor that cmdDefinirListas opens modally: it loads list 1,
            // renames it, saves and closes.
            accionLista = frm =>
            {
                Llama(frm, "MuestraLista", "1");
                Campo<TextBox>(frm, "txtNombre").Text = "Salsas frías";
                Llama(frm, "cmdGuardar_Click", null, EventArgs.Empty);
                frm.Close();
            };
            Llama(frmModificadores, "cmdDefinirListas_Click", null, EventArgs.Empty);
            // After the editor closes, the combo column Lista is refilled with just the new name.
            Assert.Equal(new object[] { "Salsas frías" }, Campo<DataGridViewComboBoxColumn>(frmModificadores, "Lista").Items.Cast<object>());
            // Renaming keeps both items of the list.
            Assert.Equal("2", BaseDatos.Valor("SELECT COUNT(*) FROM tblListasSeleccionables WHERE COD_LISTA=1"));

            Llama(frmListas, "MuestraLista", "1");
            Llama(frmListas, "cmdBorrar_Click", null, EventArgs.Empty);
            // Deleting removes the list name and its items together.
            Assert.Equal("0", BaseDatos.Valor("SELECT (SELECT COUNT(*) FROM tblListasSeleccNombre) + (SELECT COUNT(*) FROM tblListasSeleccionables)"));
            frmListas.Dispose();
        }

        [Theory]
        [InlineData(7, 0, "7")]
        [InlineData(6, 0, "")]
        [InlineData(7, -1, "1")]
        public void DobleClicEnCeldaEscribeLoDelTecladoSoloSiSePuedeEditar(int iColumna, int iRenglon, string sEsperado)
        {
            CargaReceta("HAMB");
            sTeclado = "7";

            // A row argument of 0 stands for QUESO's row, and other values pass through unchanged.
            // Column 7 (order) can be edited on an optional row, so 7 is written. Column 6
            // (quantity) cannot, so it stays "". Row −1 is the header row, so QUESO keeps its
            // order 1.
            Llama(frmModificadores, "dgvIngredientes_CellDoubleClick", dgvIngredientes, new DataGridViewCellEventArgs(iColumna, iRenglon == 0 ? Renglon("QUESO") : iRenglon));

            Assert.Equal(sEsperado, dgvIngredientes.Rows[Renglon("QUESO")].Cells[iColumna].Value);
        }

        [Fact]
        public void DobleClicEnCeldaDeRenglonOpcionalConservaLoDelTecladoAlGuardar()
        {
            CargaReceta("HAMB");
            dgvIngredientes.Focus();
            PonModificador("PAN", "Opcional");
            dgvIngredientes.CurrentCell = dgvIngredientes.Rows[Renglon("PAN")].Cells[3];
            // The cost 5.5 is left in the editing control, then editing moves on to the order
            // cell, which is still open when the double-click writes 5.
            dgvIngredientes.BeginEdit(true);
            dgvIngredientes.EditingControl.Text = "5.5";
            dgvIngredientes.CurrentCell = dgvIngredientes.Rows[Renglon("PAN")].Cells[7];
            dgvIngredientes.BeginEdit(true);
            sTeclado = "5";

            Llama(frmModificadores, "dgvIngredientes_CellDoubleClick", dgvIngredientes, new DataGridViewCellEventArgs(7, Renglon("PAN")));
            Guarda();

            // Both the typed cost and the keyboard order reach the database.
            Assert.Equal("PAN|1|5.5000|5", BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT_WS('|', COD_ART, TIPO_MOD, COSTO_ADI, ORDEN_MOD)) FROM tblModificadores WHERE COD_ART='PAN'"));
        }

        [Fact]
        public void DobleClicEnCodigoCargaLaRecetaDelTeclado()
        {
            sTeclado = "HAMB";

            // The double-click opens the keyboard, and the code typed there loads the recipe.
            Llama(frmModificadores, "txtCodigo_DoubleClick", Campo<TextBox>(frmModificadores, "txtCodigo"), EventArgs.Empty);

            Assert.Equal("Hamburguesa", Campo<TextBox>(frmModificadores, "txtDescripcion").Text);
        }

        [Fact]
        public void F2LimpiaYEscCierra()
        {
            CargaReceta("HAMB");

            Llama(frmModificadores, "frmModificadores_KeyDown", frmModificadores, new KeyEventArgs(Keys.F2));
            // .NET avisa SelectionChanged al limpiar el grid (Mono no), ya sin renglón actual.
            Llama(frmModificadores, "dgvIngredientes_SelectionChanged", dgvIngredientes, EventArgs.Empty);
            Assert.Equal(0, dgvIngredientes.Rows.Count);
            Assert.Equal("", Campo<TextBox>(frmModificadores, "txtCodigo").Text);

            Llama(frmModificadores, "frmModificadores_KeyDown", frmModificadores, new KeyEventArgs(Keys.Escape));
            // Esc closes the form. It was shown without ShowDialog, so closing disposes it.
            Assert.True(frmModificadores.IsDisposed);
        }

        [Fact]
        public void CambiarElTipoOtraVezOANingunoAjustaLasCeldas()
        {
            CargaReceta("HAMB");
            PonModificador("PAN", "Opcional", "4", null, null, null, "3");
            // Switching from Opcional to Seleccionable opens the list column for editing.
            PonModificador("PAN", "Seleccionable");
            Assert.False(dgvIngredientes.Rows[Renglon("PAN")].Cells[5].ReadOnly);

            PonModificador("PAN", "Ninguno");
            // Switching to Ninguno clears cost and order and makes both cells read-only.
            Assert.Equal("||True|True", string.Join("|", dgvIngredientes.Rows[Renglon("PAN")].Cells[3].Value, dgvIngredientes.Rows[Renglon("PAN")].Cells[7].Value,
                dgvIngredientes.Rows[Renglon("PAN")].Cells[3].ReadOnly, dgvIngredientes.Rows[Renglon("PAN")].Cells[7].ReadOnly));
        }

        [Fact]
        public void GuardarNoAplicaLosIntercambiablesDeOtraReceta()
        {
            BaseDatos.Ejecuta("INSERT INTO tblRenPaquetes (COD1_PAQ, COD1_ART, CAN_ART, COD_UND) VALUES ('COMBO', 'CARNE', 1, 'KG')");
            CargaReceta("HAMB");
            PonModificador("CARNE", "Intercambiable", "2", "POLLO");
            // Loading COMBO without saving drops the POLLO choice made for HAMB's CARNE.
            CargaReceta("COMBO");
            PonModificador("CARNE", "Intercambiable", "1", "BBQ", null, null, "1");
            Guarda();

            Assert.Equal("COMBO|CARNE|BBQ", BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT_WS('|', COD_PAQ, COD_ART, COD_INT)) FROM tblIntercambiables"));
        }

        private static bool TeclaRechazada(Control ctlEdicion, char chrTecla)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(chrTecla);
            // Calls the protected OnKeyPress, which raises KeyPress, so any handler the form
            // attached can set Handled.
            Llama(ctlEdicion, "OnKeyPress", e);
            return e.Handled;
        }

        [Fact]
        public void FiltrosDeTeclasYCostoDeSeleccionSegunLaCeldaQueSeEdita()
        {
            CargaReceta("HAMB");
            dgvIngredientes.Focus();
            PonModificador("CARNE", "Intercambiable", "2", "POLLO", null, null, "2");
            DataGridView dgvSelecciones = Campo<DataGridView>(frmModificadores, "dgvSelecciones");
            // El grid de .NET reusa su control de edición entre columnas (Mono crea otro cada vez).
            TextBox txtEdicion = new TextBox();
            // The same TextBox is shown for column 7 and then for column 4. The letter must be
            // accepted afterwards, so the key filter follows the last column shown.
            foreach (int iColumna in new[] { 7, 4 })
            {
                dgvIngredientes.CurrentCell = dgvIngredientes.Rows[Renglon("CARNE")].Cells[iColumna];
                Llama(frmModificadores, "dgvIngredientes_EditingControlShowing", dgvIngredientes, new DataGridViewEditingControlShowingEventArgs(txtEdicion, new DataGridViewCellStyle()));
            }
            Assert.False(TeclaRechazada(txtEdicion, 'A'));

            dgvSelecciones.Focus();
            dgvSelecciones.CurrentCell = dgvSelecciones.Rows[0].Cells[2];
            dgvSelecciones.BeginEdit(true);
            // The cost cell of a choice rejects letters while editing.
            Assert.True(TeclaRechazada(dgvSelecciones.EditingControl, 'x'));
            dgvSelecciones.EndEdit();
            // A value that does not parse becomes 0.0000.
            dgvSelecciones.Rows[0].Cells[2].Value = "1.2.3";
            Assert.Equal("0.0000", dgvSelecciones.Rows[0].Cells[2].Value);
        }

        [Fact]
        public void GuardarConUnValorQueNoEsNumeroNoBorraLosModificadores()
        {
            DataTable dtblModificadores = new DataTable();
            foreach (string sColumna in new[] { "COD_ART", "TIPO_MOD", "COSTO_ADI", "LISTA", "CANT_MAX", "ORDEN_MOD" }) dtblModificadores.Columns.Add(sColumna);
            dtblModificadores.Rows.Add("PAN", "1", "4", "", "", "2");
            dtblModificadores.Rows.Add("CARNE", "1", "abc", "", "", "3");

            // The non-numeric cost "abc" makes the call fail. The stored QUESO row survives, so
            // nothing is deleted when the new rows cannot be written.
            Assert.False(clsDAL.SetTblModificadoresParaEdicion("HAMB", dtblModificadores));
            Assert.Equal("QUESO", BaseDatos.Valor("SELECT GROUP_CONCAT(COD_ART) FROM tblModificadores"));
        }

        [Fact]
        public void ListaSeGuardaConComaDecimalYCantidadVacia()
        {
            CultureInfo culturaAnterior = CultureInfo.CurrentCulture;
            // es-ES uses a comma as decimal separator. The quantity is still stored as 1.5000.
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
            DataTable dtblIngredientes = new DataTable();
            dtblIngredientes.Columns.Add("COD_ART");
            dtblIngredientes.Columns.Add("CANT_ING", typeof(decimal));
            dtblIngredientes.Columns.Add("UND_ING");
            dtblIngredientes.Rows.Add("BBQ", 1.5m, "ML");
            // An empty quantity is stored as 0.0000.
            dtblIngredientes.Rows.Add("POLLO", DBNull.Value, "PZA");
            try
            {
                Assert.True(clsDAL.SetIngredientesAgregadosLista("7", "Salsas", dtblIngredientes));
            }
            finally
            {
                CultureInfo.CurrentCulture = culturaAnterior;
            }
            Assert.Equal("BBQ 1.5000,POLLO 0.0000", BaseDatos.Valor("SELECT GROUP_CONCAT(CONCAT_WS(' ', COD_ART, CANT_ING) ORDER BY COD_ART) FROM tblListasSeleccionables"));
        }

        [Fact]
        public void LlamadasDeLaComandaLeenYEscriben()
        {
            BaseDatos.Ejecuta("DELETE FROM tblModifComanda", "INSERT INTO tblIntercambiables (COD_PAQ, COD_ART, COD_INT, COS_ADI, UND_INT) VALUES ('HAMB', 'CARNE', 'POLLO', 2, 'PZA')");

            // The optional modifiers of HAMB come back with description, cost, recipe quantity
            // 1.0000 and unit REB.
            Assert.Equal("QUESO|Queso|5.0000|0|1.0000|REB", string.Join("|", clsDAL.GetTblModificadoresParaAgregar("HAMB", "", "Opcional").Rows[0].ItemArray));
            Assert.Equal("POLLO|Pollo|2.0000|1.0000|PZA", string.Join("|", clsDAL.GetTblModificadoresParaAgregarIntercambiables("HAMB", "CARNE").Rows[0].ItemArray));
            Assert.True(clsDAL.GrabaModifComanda("M1", "5", "1", "F1", "HAMB", "", "1", "QUESO", "1", "2", "REB"));
            // A non-numeric second argument makes the write fail, and the count shows no extra row
            // was added.
            Assert.False(clsDAL.GrabaModifComanda("M1", "x", "1", "F1", "HAMB", "", "1", "QUESO", "1", "2", "REB"));
            Assert.Equal("1", BaseDatos.Valor("SELECT COUNT(*) FROM tblModifComanda"));
            // Removes the row written above, selected by the same key values.
            Assert.True(clsDAL.BorraDatosModifComanda("M1", "5", "1", "F1", "1"));
            Assert.Equal("0", BaseDatos.Valor("SELECT COUNT(*) FROM tblModifComanda"));
        }
    }
}
