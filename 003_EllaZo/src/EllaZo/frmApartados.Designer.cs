namespace EllaZo
{
    partial class frmApartados
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pantalla de apartados: los artículos se agregan con su código y cantidad.
        /// </summary>
        public frmApartados()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblClaveC = new System.Windows.Forms.Label();
            this.lblCantidad = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.lblSubT = new System.Windows.Forms.Label();
            this.lblImp = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblAbonoCancelar = new System.Windows.Forms.Label();
            this.txtClaveC = new System.Windows.Forms.TextBox();
            this.txtCantidad = new System.Windows.Forms.TextBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.txtSubT = new System.Windows.Forms.TextBox();
            this.txtImp = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.btnCambiarPrecio = new System.Windows.Forms.Button();
            this.btnDescuento = new System.Windows.Forms.Button();
            this.dgvArticulos = new System.Windows.Forms.DataGridView();
            this.dgvAbonoCancelar = new System.Windows.Forms.DataGridView();
            this.colC1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colc3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colc4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colc5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colc6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colc7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImpIntegrado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPCIO_VEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIMP1_ART = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIMP2_ART = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEQV_UND = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCOD_MON = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIMP1_REG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIMP2_REG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTIP_CAM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCOD_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCOD2_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIMPTO_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colImpIntegradoXReng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGravable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLibre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colcTotFactura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPCIO_ORIG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cC1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cc3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cc4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cc5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cc6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cc7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cImpIntegrado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPCIO_VEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIMP1_ART = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIMP2_ART = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EQV_UND = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COD_MON = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIMP1_REG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIMP2_REG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TIP_CAM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCOD_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMP2_ART = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IMPTO_IMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cImpIntegradoXReng = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cExento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cGravable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cLibre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ccTotFactura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTotFactura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbonoCancelar)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClaveC
            // 
            this.lblClaveC.Location = new System.Drawing.Point(12, 15);
            this.lblClaveC.Name = "lblClaveC";
            this.lblClaveC.Size = new System.Drawing.Size(60, 20);
            this.lblClaveC.Text = "Cliente";
            // 
            // lblCantidad
            // 
            this.lblCantidad.Location = new System.Drawing.Point(195, 15);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new System.Drawing.Size(65, 20);
            this.lblCantidad.Text = "Cantidad";
            // 
            // lblCodigo
            // 
            this.lblCodigo.Location = new System.Drawing.Point(365, 15);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(55, 20);
            this.lblCodigo.Text = "Código";
            // 
            // lblSubT
            // 
            this.lblSubT.Location = new System.Drawing.Point(650, 359);
            this.lblSubT.Name = "lblSubT";
            this.lblSubT.Size = new System.Drawing.Size(80, 20);
            this.lblSubT.Text = "Subtotal";
            // 
            // lblImp
            // 
            this.lblImp.Location = new System.Drawing.Point(650, 387);
            this.lblImp.Name = "lblImp";
            this.lblImp.Size = new System.Drawing.Size(80, 20);
            this.lblImp.Text = "Impuesto";
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(650, 415);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(80, 20);
            this.lblTotal.Text = "Total";
            // 
            // lblAbonoCancelar
            // 
            this.lblAbonoCancelar.Location = new System.Drawing.Point(12, 445);
            this.lblAbonoCancelar.Name = "lblAbonoCancelar";
            this.lblAbonoCancelar.Size = new System.Drawing.Size(200, 20);
            this.lblAbonoCancelar.Text = "Abonos y cancelación";
            // 
            // txtClaveC
            // 
            this.txtClaveC.Location = new System.Drawing.Point(80, 12);
            this.txtClaveC.Name = "txtClaveC";
            this.txtClaveC.Size = new System.Drawing.Size(100, 20);
            this.txtClaveC.TabIndex = 0;
            // 
            // txtCantidad
            // 
            this.txtCantidad.Location = new System.Drawing.Point(265, 12);
            this.txtCantidad.Name = "txtCantidad";
            this.txtCantidad.Size = new System.Drawing.Size(85, 20);
            this.txtCantidad.TabIndex = 1;
            this.txtCantidad.Text = "1.0000";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(425, 12);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(150, 20);
            this.txtCodigo.TabIndex = 2;
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            // 
            // txtSubT
            // 
            this.txtSubT.Location = new System.Drawing.Point(740, 356);
            this.txtSubT.Name = "txtSubT";
            this.txtSubT.ReadOnly = true;
            this.txtSubT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSubT.Size = new System.Drawing.Size(148, 20);
            this.txtSubT.TabIndex = 3;
            // 
            // txtImp
            // 
            this.txtImp.Location = new System.Drawing.Point(740, 384);
            this.txtImp.Name = "txtImp";
            this.txtImp.ReadOnly = true;
            this.txtImp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImp.Size = new System.Drawing.Size(148, 20);
            this.txtImp.TabIndex = 4;
            // 
            // txtTotal
            // 
            this.txtTotal.Location = new System.Drawing.Point(740, 412);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.Size = new System.Drawing.Size(148, 20);
            this.txtTotal.TabIndex = 5;
            // 
            // btnCambiarPrecio
            // 
            this.btnCambiarPrecio.Enabled = false;
            this.btnCambiarPrecio.Location = new System.Drawing.Point(600, 10);
            this.btnCambiarPrecio.Name = "btnCambiarPrecio";
            this.btnCambiarPrecio.Size = new System.Drawing.Size(133, 27);
            this.btnCambiarPrecio.TabIndex = 6;
            this.btnCambiarPrecio.Text = "Cambiar precio";
            this.btnCambiarPrecio.Click += new System.EventHandler(this.btnCambiarPrecio_Click);
            // 
            // btnDescuento
            // 
            this.btnDescuento.Enabled = false;
            this.btnDescuento.Location = new System.Drawing.Point(755, 10);
            this.btnDescuento.Name = "btnDescuento";
            this.btnDescuento.Size = new System.Drawing.Size(133, 27);
            this.btnDescuento.TabIndex = 7;
            this.btnDescuento.Text = "Descuento";
            this.btnDescuento.Click += new System.EventHandler(this.btnDescuento_Click);
            // 
            // dgvArticulos
            // 
            this.dgvArticulos.AllowUserToAddRows = false;
            this.dgvArticulos.AllowUserToDeleteRows = false;
            this.dgvArticulos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colC1,
            this.colc2,
            this.colc3,
            this.colc4,
            this.colc5,
            this.colc6,
            this.colc7,
            this.colImpIntegrado,
            this.colPCIO_VEN,
            this.colIMP1_ART,
            this.colIMP2_ART,
            this.colEQV_UND,
            this.colCOD_MON,
            this.colIMP1_REG,
            this.colIMP2_REG,
            this.colTIP_CAM,
            this.colCOD_IMP,
            this.colCOD2_IMP,
            this.colIMPTO_IMP,
            this.colImpIntegradoXReng,
            this.colExento,
            this.colGravable,
            this.colLibre,
            this.colcTotFactura,
            this.colPCIO_ORIG});
            this.dgvArticulos.Location = new System.Drawing.Point(12, 48);
            this.dgvArticulos.MultiSelect = false;
            this.dgvArticulos.Name = "dgvArticulos";
            this.dgvArticulos.ReadOnly = true;
            this.dgvArticulos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvArticulos.Size = new System.Drawing.Size(876, 300);
            this.dgvArticulos.TabIndex = 8;
            this.dgvArticulos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvArticulos_CellDoubleClick);
            // 
            // colC1
            // 
            this.colC1.HeaderText = "Descripción";
            this.colC1.Name = "C1";
            this.colC1.Width = 250;
            // 
            // colc2
            // 
            this.colc2.HeaderText = "Cantidad";
            this.colc2.Name = "c2";
            this.colc2.Width = 80;
            // 
            // colc3
            // 
            this.colc3.HeaderText = "Precio";
            this.colc3.Name = "c3";
            this.colc3.Width = 90;
            // 
            // colc4
            // 
            this.colc4.HeaderText = "Unidad";
            this.colc4.Name = "c4";
            this.colc4.Width = 70;
            // 
            // colc5
            // 
            this.colc5.HeaderText = "Importe";
            this.colc5.Name = "c5";
            this.colc5.Width = 90;
            // 
            // colc6
            // 
            this.colc6.HeaderText = "Clave";
            this.colc6.Name = "c6";
            this.colc6.Width = 100;
            // 
            // colc7
            // 
            this.colc7.HeaderText = "Impuesto en importe";
            this.colc7.Name = "c7";
            this.colc7.Visible = false;
            // 
            // colImpIntegrado
            // 
            this.colImpIntegrado.HeaderText = "Impuesto integrado";
            this.colImpIntegrado.Name = "ImpIntegrado";
            this.colImpIntegrado.Visible = false;
            // 
            // colPCIO_VEN
            // 
            this.colPCIO_VEN.HeaderText = "Precio sin impuestos";
            this.colPCIO_VEN.Name = "PCIO_VEN";
            this.colPCIO_VEN.Visible = false;
            // 
            // colIMP1_ART
            // 
            this.colIMP1_ART.HeaderText = "% Impuesto 1";
            this.colIMP1_ART.Name = "IMP1_ART";
            this.colIMP1_ART.Visible = false;
            // 
            // colIMP2_ART
            // 
            this.colIMP2_ART.HeaderText = "% Impuesto 2";
            this.colIMP2_ART.Name = "IMP2_ART";
            this.colIMP2_ART.Visible = false;
            // 
            // colEQV_UND
            // 
            this.colEQV_UND.HeaderText = "Equivalencia";
            this.colEQV_UND.Name = "EQV_UND";
            this.colEQV_UND.Visible = false;
            // 
            // colCOD_MON
            // 
            this.colCOD_MON.HeaderText = "Moneda";
            this.colCOD_MON.Name = "COD_MON";
            this.colCOD_MON.Visible = false;
            // 
            // colIMP1_REG
            // 
            this.colIMP1_REG.HeaderText = "Impuesto 1";
            this.colIMP1_REG.Name = "IMP1_REG";
            this.colIMP1_REG.Visible = false;
            // 
            // colIMP2_REG
            // 
            this.colIMP2_REG.HeaderText = "Impuesto 2";
            this.colIMP2_REG.Name = "IMP2_REG";
            this.colIMP2_REG.Visible = false;
            // 
            // colTIP_CAM
            // 
            this.colTIP_CAM.HeaderText = "Tipo de cambio";
            this.colTIP_CAM.Name = "TIP_CAM";
            this.colTIP_CAM.Visible = false;
            // 
            // colCOD_IMP
            // 
            this.colCOD_IMP.HeaderText = "Clave impuesto 1";
            this.colCOD_IMP.Name = "COD_IMP";
            this.colCOD_IMP.Visible = false;
            // 
            // colCOD2_IMP
            // 
            this.colCOD2_IMP.HeaderText = "Clave impuesto 2";
            this.colCOD2_IMP.Name = "COD2_IMP";
            this.colCOD2_IMP.Visible = false;
            // 
            // colIMPTO_IMP
            // 
            this.colIMPTO_IMP.HeaderText = "Impuesto en importe del renglón";
            this.colIMPTO_IMP.Name = "IMPTO_IMP";
            this.colIMPTO_IMP.Visible = false;
            // 
            // colImpIntegradoXReng
            // 
            this.colImpIntegradoXReng.HeaderText = "Impuesto integrado del renglón";
            this.colImpIntegradoXReng.Name = "ImpIntegradoXReng";
            this.colImpIntegradoXReng.Visible = false;
            // 
            // colExento
            // 
            this.colExento.HeaderText = "Exento";
            this.colExento.Name = "Exento";
            this.colExento.Visible = false;
            // 
            // colGravable
            // 
            this.colGravable.HeaderText = "Gravable";
            this.colGravable.Name = "Gravable";
            this.colGravable.Visible = false;
            // 
            // colLibre
            // 
            this.colLibre.HeaderText = "Libre";
            this.colLibre.Name = "Libre";
            this.colLibre.Visible = false;
            // 
            // colcTotFactura
            // 
            this.colcTotFactura.HeaderText = "Descuento";
            this.colcTotFactura.Name = "cTotFactura";
            this.colcTotFactura.Visible = false;
            // 
            // colPCIO_ORIG
            // 
            this.colPCIO_ORIG.HeaderText = "Precio original";
            this.colPCIO_ORIG.Name = "PCIO_ORIG";
            this.colPCIO_ORIG.Visible = false;
            // 
            // dgvAbonoCancelar
            // 
            this.dgvAbonoCancelar.AllowUserToAddRows = false;
            this.dgvAbonoCancelar.AllowUserToDeleteRows = false;
            this.dgvAbonoCancelar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cC1,
            this.cc2,
            this.cc3,
            this.cc4,
            this.cc5,
            this.cc6,
            this.cc7,
            this.cImpIntegrado,
            this.cPCIO_VEN,
            this.cIMP1_ART,
            this.cIMP2_ART,
            this.EQV_UND,
            this.COD_MON,
            this.cIMP1_REG,
            this.cIMP2_REG,
            this.TIP_CAM,
            this.cCOD_IMP,
            this.IMP2_ART,
            this.IMPTO_IMP,
            this.cImpIntegradoXReng,
            this.cExento,
            this.cGravable,
            this.cLibre,
            this.ccTotFactura,
            this.cTotFactura});
            this.dgvAbonoCancelar.Location = new System.Drawing.Point(12, 465);
            this.dgvAbonoCancelar.MultiSelect = false;
            this.dgvAbonoCancelar.Name = "dgvAbonoCancelar";
            this.dgvAbonoCancelar.ReadOnly = true;
            this.dgvAbonoCancelar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAbonoCancelar.Size = new System.Drawing.Size(876, 160);
            this.dgvAbonoCancelar.TabIndex = 9;
            // 
            // cC1
            // 
            this.cC1.HeaderText = "Descripción";
            this.cC1.Name = "cC1";
            this.cC1.Width = 250;
            // 
            // cc2
            // 
            this.cc2.HeaderText = "Cantidad";
            this.cc2.Name = "cc2";
            this.cc2.Width = 80;
            // 
            // cc3
            // 
            this.cc3.HeaderText = "Precio";
            this.cc3.Name = "cc3";
            this.cc3.Width = 90;
            // 
            // cc4
            // 
            this.cc4.HeaderText = "Unidad";
            this.cc4.Name = "cc4";
            this.cc4.Width = 70;
            // 
            // cc5
            // 
            this.cc5.HeaderText = "Importe";
            this.cc5.Name = "cc5";
            this.cc5.Width = 90;
            // 
            // cc6
            // 
            this.cc6.HeaderText = "Clave";
            this.cc6.Name = "cc6";
            this.cc6.Width = 100;
            // 
            // cc7
            // 
            this.cc7.HeaderText = "Impuesto en importe";
            this.cc7.Name = "cc7";
            this.cc7.Visible = false;
            // 
            // cImpIntegrado
            // 
            this.cImpIntegrado.HeaderText = "Impuesto integrado";
            this.cImpIntegrado.Name = "cImpIntegrado";
            this.cImpIntegrado.Visible = false;
            // 
            // cPCIO_VEN
            // 
            this.cPCIO_VEN.HeaderText = "Precio sin impuestos";
            this.cPCIO_VEN.Name = "cPCIO_VEN";
            this.cPCIO_VEN.Visible = false;
            // 
            // cIMP1_ART
            // 
            this.cIMP1_ART.HeaderText = "% Impuesto 1";
            this.cIMP1_ART.Name = "cIMP1_ART";
            this.cIMP1_ART.Visible = false;
            // 
            // cIMP2_ART
            // 
            this.cIMP2_ART.HeaderText = "% Impuesto 2";
            this.cIMP2_ART.Name = "cIMP2_ART";
            this.cIMP2_ART.Visible = false;
            // 
            // EQV_UND
            // 
            this.EQV_UND.HeaderText = "Equivalencia";
            this.EQV_UND.Name = "EQV_UND";
            this.EQV_UND.Visible = false;
            // 
            // COD_MON
            // 
            this.COD_MON.HeaderText = "Moneda";
            this.COD_MON.Name = "COD_MON";
            this.COD_MON.Visible = false;
            // 
            // cIMP1_REG
            // 
            this.cIMP1_REG.HeaderText = "Impuesto 1";
            this.cIMP1_REG.Name = "cIMP1_REG";
            this.cIMP1_REG.Visible = false;
            // 
            // cIMP2_REG
            // 
            this.cIMP2_REG.HeaderText = "Impuesto 2";
            this.cIMP2_REG.Name = "cIMP2_REG";
            this.cIMP2_REG.Visible = false;
            // 
            // TIP_CAM
            // 
            this.TIP_CAM.HeaderText = "Tipo de cambio";
            this.TIP_CAM.Name = "TIP_CAM";
            this.TIP_CAM.Visible = false;
            // 
            // cCOD_IMP
            // 
            this.cCOD_IMP.HeaderText = "Clave impuesto 1";
            this.cCOD_IMP.Name = "cCOD_IMP";
            this.cCOD_IMP.Visible = false;
            // 
            // IMP2_ART
            // 
            this.IMP2_ART.HeaderText = "Clave impuesto 2";
            this.IMP2_ART.Name = "IMP2_ART";
            this.IMP2_ART.Visible = false;
            // 
            // IMPTO_IMP
            // 
            this.IMPTO_IMP.HeaderText = "Impuesto en importe del renglón";
            this.IMPTO_IMP.Name = "IMPTO_IMP";
            this.IMPTO_IMP.Visible = false;
            // 
            // cImpIntegradoXReng
            // 
            this.cImpIntegradoXReng.HeaderText = "Impuesto integrado del renglón";
            this.cImpIntegradoXReng.Name = "cImpIntegradoXReng";
            this.cImpIntegradoXReng.Visible = false;
            // 
            // cExento
            // 
            this.cExento.HeaderText = "Exento";
            this.cExento.Name = "cExento";
            this.cExento.Visible = false;
            // 
            // cGravable
            // 
            this.cGravable.HeaderText = "Gravable";
            this.cGravable.Name = "cGravable";
            this.cGravable.Visible = false;
            // 
            // cLibre
            // 
            this.cLibre.HeaderText = "Libre";
            this.cLibre.Name = "cLibre";
            this.cLibre.Visible = false;
            // 
            // ccTotFactura
            // 
            this.ccTotFactura.HeaderText = "Descuento";
            this.ccTotFactura.Name = "ccTotFactura";
            this.ccTotFactura.Visible = false;
            // 
            // cTotFactura
            // 
            this.cTotFactura.HeaderText = "Precio original";
            this.cTotFactura.Name = "cTotFactura";
            this.cTotFactura.Visible = false;
            // 
            // frmApartados
            // 
            this.ClientSize = new System.Drawing.Size(900, 637);
            this.Controls.Add(this.lblClaveC);
            this.Controls.Add(this.lblCantidad);
            this.Controls.Add(this.lblCodigo);
            this.Controls.Add(this.lblSubT);
            this.Controls.Add(this.lblImp);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblAbonoCancelar);
            this.Controls.Add(this.txtClaveC);
            this.Controls.Add(this.txtCantidad);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.txtSubT);
            this.Controls.Add(this.txtImp);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.btnCambiarPrecio);
            this.Controls.Add(this.btnDescuento);
            this.Controls.Add(this.dgvArticulos);
            this.Controls.Add(this.dgvAbonoCancelar);
            this.Name = "frmApartados";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Apartados";
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticulos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbonoCancelar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblClaveC;
        private System.Windows.Forms.Label lblCantidad;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.Label lblSubT;
        private System.Windows.Forms.Label lblImp;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblAbonoCancelar;
        private System.Windows.Forms.TextBox txtSubT;
        private System.Windows.Forms.TextBox txtImp;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtCantidad;
        private System.Windows.Forms.DataGridView dgvArticulos;
        private System.Windows.Forms.DataGridViewTextBoxColumn colC1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colc3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colc4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colc5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colc6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colc7;
        private System.Windows.Forms.DataGridViewTextBoxColumn colImpIntegrado;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPCIO_VEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIMP1_ART;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIMP2_ART;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEQV_UND;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCOD_MON;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIMP1_REG;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIMP2_REG;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTIP_CAM;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCOD_IMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCOD2_IMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIMPTO_IMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colImpIntegradoXReng;
        private System.Windows.Forms.DataGridViewTextBoxColumn colExento;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGravable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLibre;
        private System.Windows.Forms.DataGridViewTextBoxColumn colcTotFactura;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPCIO_ORIG;
        private System.Windows.Forms.DataGridViewTextBoxColumn cImpIntegrado;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCOD_IMP;
        private System.Windows.Forms.DataGridViewTextBoxColumn cImpIntegradoXReng;
        private System.Windows.Forms.DataGridViewTextBoxColumn cLibre;
    }
}
