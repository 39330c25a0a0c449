/*
 * Lets the user pick a CFDI use from a drop-down and passes the choice back through
 * Globales.sUsosCfdi. On load the combo is filled from the CATUsoCFDI catalog. Accepting stores
 * the selected key, while exiting or an empty catalog stores an empty string, and each of these
 * paths closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PS_ValidacionesCFDI;
using PS_VariablesGlobales;

namespace PS_FacturarServicios.Ventanas
{
    public partial class frmCfdiUsos : Form
    {
        /// <summary>
        /// Column of the "P01" entry in the catalog; stays 0 when that key is absent, so the first
        /// item is selected.
        /// </summary>
        int index;
        public frmCfdiUsos()
        {
            InitializeComponent();
        }

        private void frmCfdiUsos_Load(object sender, EventArgs e)
        {
            cmdAceptar.BackColor = Color.FromArgb(210, 230, 245);
            cmdSalir.BackColor = Color.FromArgb(210, 230, 245);

            if (!LlenarComboUsos())
            {
                Globales.sUsosCfdi = "";
                MessageBox.Show("No hay conexión disponible para mostrar Usos para el CFDI");
                Close();
            }
        }

        private bool LlenarComboUsos()
        {
            bool bRegreso = false;
            PSValidacionesCFDI Cfdi = new PSValidacionesCFDI();
            string[,] TablaCFDI = null;

            Cfdi.RegresaTablasCFDI(ref TablaCFDI, PSValidacionesCFDI.Listas.CATUsoCFDI);
            // Row 0 holds the keys and row 1 the descriptions, so the entry count is the length of
            // the second dimension.
            int contador = TablaCFDI.GetLength(1);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            for (int i = 0; i < contador; i++)
            {
                dic.Add(TablaCFDI[0, i].ToString(), TablaCFDI[1, i].ToString());
                if (TablaCFDI[0, i].ToString() == "P01")
                    index = i;
                bRegreso = true;
            }
            cmbUsosCfdi.DataSource = new BindingSource(dic, null);
            cmbUsosCfdi.DisplayMember = "Value";
            cmbUsosCfdi.ValueMember = "Key";
            // With an empty catalog the combo has no items, and setting SelectedIndex to 0 would
            // throw.
            if (bRegreso)
                cmbUsosCfdi.SelectedIndex = index;
            
            return bRegreso;
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            // SelectedItem is a KeyValuePair from the bound dictionary, so Key is the catalog
            // code, such as "P01".
            Globales.sUsosCfdi = ((KeyValuePair<string, string>)cmbUsosCfdi.SelectedItem).Key;
            Close();
        }

        private void cmdSalir_Click(object sender, EventArgs e)
        {
            Globales.sUsosCfdi = "";
            Close();
        }
    }
}
