namespace TordaVo
{
    partial class FrmModificadores
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmModificadores));
            this.lblCodigo = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.dgvSelecciones = new PS_ComponentesNET.clsDataGrid();
            this.COD_ING = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unidad = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.timerMoveOnce = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmdSalir = new System.Windows.Forms.Button();
            this.cmdAyuda = new System.Windows.Forms.Button();
            this.cmdGuardar = new System.Windows.Forms.Button();
            this.cmdRecetas = new System.Windows.Forms.Button();
            this.cmdProductos = new System.Windows.Forms.Button();
            this.cmdBorrar = new System.Windows.Forms.Button();
            this.cmdNuevo = new System.Windows.Forms.Button();
            this.cmdDefinirListas = new System.Windows.Forms.Button();
            this.dgvIngredientes = new PS_ComponentesNET.clsDataGrid();
            this.COL_CLAVE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ingredientes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Modificador = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Costo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selecciones = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lista = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Cantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Orden = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelecciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(20, 21);
            this.lblCodigo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(71, 26);
            this.lblCodigo.TabIndex = 21;
            this.lblCodigo.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Location = new System.Drawing.Point(130, 20);
            this.txtCodigo.Margin = new System.Windows.Forms.Padding(4);
            this.txtCodigo.MaxLength = 20;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(162, 33);
            this.txtCodigo.TabIndex = 22;
            this.txtCodigo.DoubleClick += new System.EventHandler(this.txtCodigo_DoubleClick);
            this.txtCodigo.Enter += new System.EventHandler(this.txtCodigo_Enter);
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtCodigo.Leave += new System.EventHandler(this.txtCodigo_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(310, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 26);
            this.label1.TabIndex = 23;
            this.label1.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.BackColor = System.Drawing.Color.White;
            this.txtDescripcion.Enabled = false;
            this.txtDescripcion.Font = new System.Drawing.Font("Calibri", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescripcion.ForeColor = System.Drawing.Color.Black;
            this.txtDescripcion.Location = new System.Drawing.Point(443, 18);
            this.txtDescripcion.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(483, 33);
            this.txtDescripcion.TabIndex = 24;
            // 
            // dgvSelecciones
            // 
            this.dgvSelecciones.AllowUserToAddRows = false;
            this.dgvSelecciones.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvSelecciones.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.dgvSelecciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelecciones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COD_ING,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Unidad});
            this.dgvSelecciones.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(160)))), ((int)(((byte)(190)))));
            this.dgvSelecciones.Location = new System.Drawing.Point(13, 393);
            this.dgvSelecciones.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSelecciones.Name = "dgvSelecciones";
            this.dgvSelecciones.RowHeadersVisible = false;
            this.dgvSelecciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSelecciones.Size = new System.Drawing.Size(584, 221);
            this.dgvSelecciones.TabIndex = 36;
            this.dgvSelecciones.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSelecciones_CellValueChanged);
            this.dgvSelecciones.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSelecciones_EditingControlShowing);
            this.dgvSelecciones.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvSelecciones_UserDeletingRow);
            this.dgvSelecciones.Enter += new System.EventHandler(this.dgvSelecciones_Enter);
            // 
            // COD_ING
            // 
            this.COD_ING.HeaderText = "COD_ING";
            this.COD_ING.Name = "COD_ING";
            this.COD_ING.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Selecciones";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 300;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "$ Extra";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // Unidad
            // 
            this.Unidad.HeaderText = "Unidad";
            this.Unidad.Name = "Unidad";
            // 
            // timerMoveOnce
            // 
            this.timerMoveOnce.Interval = 1000;
            this.timerMoveOnce.Tick += new System.EventHandler(this.timerRemoveLaterBadDesign_Tick);
            // 
            // cmdSalir
            // 
            this.cmdSalir.Image = global::TordaVo.Properties.Resources.Salir64;
            this.cmdSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdSalir.Location = new System.Drawing.Point(937, 441);
            this.cmdSalir.Margin = new System.Windows.Forms.Padding(4);
            this.cmdSalir.Name = "cmdSalir";
            this.cmdSalir.Size = new System.Drawing.Size(80, 76);
            this.cmdSalir.TabIndex = 33;
            this.cmdSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdSalir, "ESC");
            this.cmdSalir.UseVisualStyleBackColor = true;
            this.cmdSalir.Click += new System.EventHandler(this.cmdSalir_Click);
            // 
            // cmdAyuda
            // 
            this.cmdAyuda.Image = global::TordaVo.Properties.Resources.Ayuda64;
            this.cmdAyuda.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdAyuda.Location = new System.Drawing.Point(937, 525);
            this.cmdAyuda.Margin = new System.Windows.Forms.Padding(4);
            this.cmdAyuda.Name = "cmdAyuda";
            this.cmdAyuda.Size = new System.Drawing.Size(80, 76);
            this.cmdAyuda.TabIndex = 34;
            this.cmdAyuda.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdAyuda, "F1");
            this.cmdAyuda.UseVisualStyleBackColor = true;
            this.cmdAyuda.Click += new System.EventHandler(this.cmdAyuda_Click);
            // 
            // cmdGuardar
            // 
            this.cmdGuardar.Enabled = false;
            this.cmdGuardar.Image = global::TordaVo.Properties.Resources.Guardar64;
            this.cmdGuardar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdGuardar.Location = new System.Drawing.Point(937, 273);
            this.cmdGuardar.Margin = new System.Windows.Forms.Padding(4);
            this.cmdGuardar.Name = "cmdGuardar";
            this.cmdGuardar.Size = new System.Drawing.Size(80, 76);
            this.cmdGuardar.TabIndex = 31;
            this.cmdGuardar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdGuardar, "F10");
            this.cmdGuardar.UseVisualStyleBackColor = true;
            this.cmdGuardar.Click += new System.EventHandler(this.cmdGuardar_Click);
            // 
            // cmdRecetas
            // 
            this.cmdRecetas.Image = global::TordaVo.Properties.Resources.Paquete64;
            this.cmdRecetas.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdRecetas.Location = new System.Drawing.Point(937, 105);
            this.cmdRecetas.Margin = new System.Windows.Forms.Padding(4);
            this.cmdRecetas.Name = "cmdRecetas";
            this.cmdRecetas.Size = new System.Drawing.Size(80, 76);
            this.cmdRecetas.TabIndex = 29;
            this.cmdRecetas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdRecetas, "F9");
            this.cmdRecetas.UseVisualStyleBackColor = true;
            this.cmdRecetas.Click += new System.EventHandler(this.cmdRecetas_Click);
            // 
            // cmdProductos
            // 
            this.cmdProductos.Enabled = false;
            this.cmdProductos.Image = global::TordaVo.Properties.Resources.CodBarras64;
            this.cmdProductos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdProductos.Location = new System.Drawing.Point(937, 189);
            this.cmdProductos.Margin = new System.Windows.Forms.Padding(4);
            this.cmdProductos.Name = "cmdProductos";
            this.cmdProductos.Size = new System.Drawing.Size(80, 76);
            this.cmdProductos.TabIndex = 30;
            this.cmdProductos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdProductos, "F7");
            this.cmdProductos.UseVisualStyleBackColor = true;
            this.cmdProductos.Click += new System.EventHandler(this.cmdProductos_Click);
            // 
            // cmdBorrar
            // 
            this.cmdBorrar.Enabled = false;
            this.cmdBorrar.Image = global::TordaVo.Properties.Resources.Eliminar64;
            this.cmdBorrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdBorrar.Location = new System.Drawing.Point(937, 357);
            this.cmdBorrar.Margin = new System.Windows.Forms.Padding(4);
            this.cmdBorrar.Name = "cmdBorrar";
            this.cmdBorrar.Size = new System.Drawing.Size(80, 76);
            this.cmdBorrar.TabIndex = 32;
            this.cmdBorrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdBorrar, "F3");
            this.cmdBorrar.UseVisualStyleBackColor = true;
            this.cmdBorrar.Click += new System.EventHandler(this.cmdBorrar_Click);
            // 
            // cmdNuevo
            // 
            this.cmdNuevo.Enabled = false;
            this.cmdNuevo.Image = global::TordaVo.Properties.Resources.Nuevo64;
            this.cmdNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdNuevo.Location = new System.Drawing.Point(937, 21);
            this.cmdNuevo.Margin = new System.Windows.Forms.Padding(4);
            this.cmdNuevo.Name = "cmdNuevo";
            this.cmdNuevo.Size = new System.Drawing.Size(80, 76);
            this.cmdNuevo.TabIndex = 28;
            this.cmdNuevo.Tag = "";
            this.cmdNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.cmdNuevo, "F2");
            this.cmdNuevo.UseVisualStyleBackColor = true;
            this.cmdNuevo.Click += new System.EventHandler(this.cmdNuevo_Click);
            // 
            // cmdDefinirListas
            // 
            this.cmdDefinirListas.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDefinirListas.Image = global::TordaVo.Properties.Resources.ReqAutomatica64;
            this.cmdDefinirListas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDefinirListas.Location = new System.Drawing.Point(652, 418);
            this.cmdDefinirListas.Margin = new System.Windows.Forms.Padding(4);
            this.cmdDefinirListas.Name = "cmdDefinirListas";
            this.cmdDefinirListas.Size = new System.Drawing.Size(210, 75);
            this.cmdDefinirListas.TabIndex = 35;
            this.cmdDefinirListas.Text = "Definir Listas";
            this.cmdDefinirListas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cmdDefinirListas.UseVisualStyleBackColor = true;
            this.cmdDefinirListas.Click += new System.EventHandler(this.cmdDefinirListas_Click);
            // 
            // dgvIngredientes
            // 
            this.dgvIngredientes.AllowUserToAddRows = false;
            this.dgvIngredientes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dgvIngredientes.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.dgvIngredientes.CausesValidation = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIngredientes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvIngredientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIngredientes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COL_CLAVE,
            this.Ingredientes,
            this.Modificador,
            this.Costo,
            this.Selecciones,
            this.Lista,
            this.Cantidad,
            this.Orden});
            this.dgvIngredientes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgvIngredientes.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(160)))), ((int)(((byte)(190)))));
            this.dgvIngredientes.Location = new System.Drawing.Point(13, 59);
            this.dgvIngredientes.Margin = new System.Windows.Forms.Padding(4);
            this.dgvIngredientes.MultiSelect = false;
            this.dgvIngredientes.Name = "dgvIngredientes";
            this.dgvIngredientes.RowHeadersVisible = false;
            this.dgvIngredientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvIngredientes.Size = new System.Drawing.Size(913, 324);
            this.dgvIngredientes.TabIndex = 27;
            this.dgvIngredientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_CellDoubleClick);
            this.dgvIngredientes.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_CellLeave);
            this.dgvIngredientes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_CellValueChanged);
            this.dgvIngredientes.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvIngredientes_EditingControlShowing);
            this.dgvIngredientes.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIngredientes_RowEnter);
            this.dgvIngredientes.SelectionChanged += new System.EventHandler(this.dgvIngredientes_SelectionChanged);
            this.dgvIngredientes.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvIngredientes_UserDeletingRow);
            this.dgvIngredientes.Enter += new System.EventHandler(this.dgvIngredientes_Enter);
            this.dgvIngredientes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvIngredientes_KeyDown);
            // 
            // COL_CLAVE
            // 
            this.COL_CLAVE.Frozen = true;
            this.COL_CLAVE.HeaderText = "COL_CLAVE";
            this.COL_CLAVE.Name = "COL_CLAVE";
            this.COL_CLAVE.Visible = false;
            // 
            // Ingredientes
            // 
            this.Ingredientes.HeaderText = "Ingredientes";
            this.Ingredientes.MinimumWidth = 100;
            this.Ingredientes.Name = "Ingredientes";
            this.Ingredientes.ReadOnly = true;
            this.Ingredientes.Width = 280;
            // 
            // Modificador
            // 
            dataGridViewCellStyle2.NullValue = "Ninguno";
            this.Modificador.DefaultCellStyle = dataGridViewCellStyle2;
            this.Modificador.HeaderText = "Modificador";
            this.Modificador.Items.AddRange(new object[] {
            "Ninguno",
            "Opcional",
            "Intercambiable",
            "Seleccionable"});
            this.Modificador.MaxDropDownItems = 5;
            this.Modificador.MinimumWidth = 100;
            this.Modificador.Name = "Modificador";
            this.Modificador.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Modificador.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Modificador.Width = 120;
            // 
            // Costo
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gray;
            this.Costo.DefaultCellStyle = dataGridViewCellStyle3;
            this.Costo.HeaderText = "$ Extra";
            this.Costo.MinimumWidth = 30;
            this.Costo.Name = "Costo";
            this.Costo.ReadOnly = true;
            this.Costo.Width = 90;
            // 
            // Selecciones
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Gray;
            this.Selecciones.DefaultCellStyle = dataGridViewCellStyle4;
            this.Selecciones.HeaderText = "Selecciones";
            this.Selecciones.MinimumWidth = 50;
            this.Selecciones.Name = "Selecciones";
            this.Selecciones.ReadOnly = true;
            this.Selecciones.Width = 107;
            // 
            // Lista
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Gray;
            this.Lista.DefaultCellStyle = dataGridViewCellStyle5;
            this.Lista.DropDownWidth = 100;
            this.Lista.HeaderText = "Lista";
            this.Lista.MaxDropDownItems = 15;
            this.Lista.MinimumWidth = 50;
            this.Lista.Name = "Lista";
            this.Lista.ReadOnly = true;
            this.Lista.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Lista.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Lista.Width = 90;
            // 
            // Cantidad
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Gray;
            this.Cantidad.DefaultCellStyle = dataGridViewCellStyle6;
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.MinimumWidth = 50;
            this.Cantidad.Name = "Cantidad";
            this.Cantidad.ReadOnly = true;
            this.Cantidad.Width = 75;
            // 
            // Orden
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle7.NullValue = null;
            this.Orden.DefaultCellStyle = dataGridViewCellStyle7;
            this.Orden.HeaderText = "Orden";
            this.Orden.MinimumWidth = 50;
            this.Orden.Name = "Orden";
            this.Orden.Width = 60;
            // 
            // FrmModificadores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(1028, 625);
            this.Controls.Add(this.cmdSalir);
            this.Controls.Add(this.cmdAyuda);
            this.Controls.Add(this.cmdGuardar);
            this.Controls.Add(this.dgvSelecciones);
            this.Controls.Add(this.cmdDefinirListas);
            this.Controls.Add(this.cmdRecetas);
            this.Controls.Add(this.cmdProductos);
            this.Controls.Add(this.cmdBorrar);
            this.Controls.Add(this.cmdNuevo);
            this.Controls.Add(this.dgvIngredientes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblCodigo);
            this.Controls.Add(this.txtCodigo);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModificadores";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MODIFICADORES";
            this.Load += new System.EventHandler(this.FrmModificadores_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmModificadores_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelecciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIngredientes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDescripcion;
        private System.Windows.Forms.Button cmdRecetas;
        private System.Windows.Forms.Button cmdProductos;
        private System.Windows.Forms.Button cmdBorrar;
        private System.Windows.Forms.Button cmdSalir;
        private System.Windows.Forms.Button cmdAyuda;
        private System.Windows.Forms.Button cmdGuardar;
        private System.Windows.Forms.Button cmdNuevo;

        private System.Windows.Forms.Button cmdDefinirListas;
        private System.Windows.Forms.DataGridView dgvSelecciones;
        private System.Windows.Forms.Timer timerMoveOnce;
        
        public PS_ComponentesNET.clsDataGrid dgvIngredientes;
        
        private System.Windows.Forms.DataGridViewTextBoxColumn COD_ING;
        
        
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Unidad;

        private System.Windows.Forms.ToolTip toolTip1;

        private System.Windows.Forms.ToolTip toolTipF2 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTipF3 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTipF7 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTipF9 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTipF10 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTipF1 = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTipEsc = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip toolTipListas = new System.Windows.Forms.ToolTip();

       
        
        private System.Windows.Forms.DataGridViewTextBoxColumn COL_CLAVE;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ingredientes;
        private System.Windows.Forms.DataGridViewComboBoxColumn Modificador;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Selecciones;
        private System.Windows.Forms.DataGridViewComboBoxColumn Lista;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cantidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn Orden;
    }
}
