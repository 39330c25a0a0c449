/*
 * Builds a print preview of article tax definitions on the ViewPro ActiveX control, then lets the
 * user page through it, zoom, print it, or save a page. On load, the form takes the rows in
 * FrmConsultas.Muestra and works out a page count at 65 rows per page. Reportes then draws the
 * whole document in one pass: a header with company data and filter text, the column heads, one
 * boxed row per article with a new page every 65 rows, and a closing total. Callers must set the
 * static filter fields before the form loads, because each page header reads them. The navigation
 * handlers move the control's CurrentPage, call Preview, and keep PaginaActual and the page label
 * in step.
 */
using System;
using PS_VariablesGlobales;
using System.Data;
using System.Windows.Forms;
using VIEWPR32Lib;
using System.Data.Common;
using PS_Conexiones;
using System.Drawing;

namespace PSDefinicionImpuestos
{
    public class FrmReporte : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button btnGuardar;
        private ComboBox cmbZoom;
        private Button btnSalir;
        private Button btnPaginaFinal;
        private Button btnPáginaSiguiente;
        private Button btnPaginaAnterior;
        private Button btnPaginaInicial;
        private Button btnImprimir;
        private AxVIEWPR32Lib.AxViewPro axViewPro1;
        private Label lblNumeroPagina;
        /// <summary>
        /// One-based number of the page on screen. The navigation handlers keep it matched to
        /// axViewPro1.CurrentPage, and Reportes resets it to 1 after drawing.
        /// </summary>
        public int PaginaActual;
        /// <summary>
        /// Vertical drawing position on the current page. It returns to 0 at the start of each
        /// page, advances 200 for each text row or boxed row, and advances 100 for a gap between
        /// separator lines.
        /// </summary>
        public int iRenglon;
        public int TotalArticulos;

        /// <summary>
        /// Expected page count, the ceiling of rows divided by 65. It appears in each header as the
        /// denominator of the page text.
        /// </summary>
        public int TotalPagina;
        DataTable Empresa;
        DataTable Muestra;

        /// <summary>
        /// Chooses which filter description the header prints, from cases 1 to 16. Any other value
        /// prints no filter line, only the separator rules.
        /// </summary>
        public static int FiltroTitulo;
        /// <summary>
        /// When true, every filter line ends with "-- Impuesto en importe". When false, case 1
        /// prints "Sin Filtros" instead.
        /// </summary>
        public static bool IncluirImptoImporte;
        /// <summary>
        /// Article range bounds. Cases 9 to 16 of the header switch print Del, and cases 5 to 8 and
        /// 13 to 16 print Al.
        /// </summary>
        public static string Del;
        public static string Al;
        /// <summary>
        /// Tax names printed by the header; each is paired below with the percentage shown in
        /// parentheses after it.
        /// </summary>
        public static string Filtro1;
        public static string Filtro2;
        public static string porcentaje1;
        public static string porcentaje2;

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region CódigoGeneradoporsistema
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrmReporte ) );
            this.btnGuardar = new System.Windows.Forms.Button();
            this.cmbZoom = new System.Windows.Forms.ComboBox();
            this.axViewPro1 = new AxVIEWPR32Lib.AxViewPro();
            this.lblNumeroPagina = new System.Windows.Forms.Label();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnPaginaFinal = new System.Windows.Forms.Button();
            this.btnPáginaSiguiente = new System.Windows.Forms.Button();
            this.btnPaginaAnterior = new System.Windows.Forms.Button();
            this.btnPaginaInicial = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            ( (System.ComponentModel.ISupportInitialize)( this.axViewPro1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // btnGuardar
            // 
            this.btnGuardar.Image = global::PSDefinicionImpuestos.Properties.Resources.Guardar64;
            this.btnGuardar.Location = new System.Drawing.Point( 491, 8 );
            this.btnGuardar.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size( 89, 66 );
            this.btnGuardar.TabIndex = 26;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler( this.btnGuardar_Click );
            // 
            // cmbZoom
            // 
            this.cmbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoom.FormattingEnabled = true;
            this.cmbZoom.Location = new System.Drawing.Point( 587, 47 );
            this.cmbZoom.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.cmbZoom.Name = "cmbZoom";
            this.cmbZoom.Size = new System.Drawing.Size( 121, 27 );
            this.cmbZoom.TabIndex = 27;
            this.cmbZoom.SelectedIndexChanged += new System.EventHandler( this.cmbZoom_SelectedIndexChanged );
            // 
            // axViewPro1
            // 
            this.axViewPro1.Enabled = true;
            this.axViewPro1.Location = new System.Drawing.Point( 12, 88 );
            this.axViewPro1.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.axViewPro1.Name = "axViewPro1";
            this.axViewPro1.OcxState = ( (System.Windows.Forms.AxHost.State)( resources.GetObject( "axViewPro1.OcxState" ) ) );
            this.axViewPro1.Size = new System.Drawing.Size( 892, 574 );
            this.axViewPro1.TabIndex = 20;
            // 
            // lblNumeroPagina
            // 
            this.lblNumeroPagina.AutoSize = true;
            this.lblNumeroPagina.Location = new System.Drawing.Point( 694, 634 );
            this.lblNumeroPagina.Name = "lblNumeroPagina";
            this.lblNumeroPagina.Size = new System.Drawing.Size( 49, 19 );
            this.lblNumeroPagina.TabIndex = 29;
            this.lblNumeroPagina.Text = "label1";
            // 
            // btnSalir
            // 
            this.btnSalir.Image = global::PSDefinicionImpuestos.Properties.Resources.Salir64;
            this.btnSalir.Location = new System.Drawing.Point( 715, 8 );
            this.btnSalir.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size( 89, 66 );
            this.btnSalir.TabIndex = 28;
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler( this.btnSalir_Click );
            // 
            // btnPaginaFinal
            // 
            this.btnPaginaFinal.Image = global::PSDefinicionImpuestos.Properties.Resources.Fin64;
            this.btnPaginaFinal.Location = new System.Drawing.Point( 395, 8 );
            this.btnPaginaFinal.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.btnPaginaFinal.Name = "btnPaginaFinal";
            this.btnPaginaFinal.Size = new System.Drawing.Size( 89, 66 );
            this.btnPaginaFinal.TabIndex = 25;
            this.btnPaginaFinal.UseVisualStyleBackColor = true;
            this.btnPaginaFinal.Click += new System.EventHandler( this.btnPaginaFinal_Click );
            // 
            // btnPáginaSiguiente
            // 
            this.btnPáginaSiguiente.Image = global::PSDefinicionImpuestos.Properties.Resources.Derecha64;
            this.btnPáginaSiguiente.Location = new System.Drawing.Point( 299, 8 );
            this.btnPáginaSiguiente.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.btnPáginaSiguiente.Name = "btnPáginaSiguiente";
            this.btnPáginaSiguiente.Size = new System.Drawing.Size( 89, 66 );
            this.btnPáginaSiguiente.TabIndex = 24;
            this.btnPáginaSiguiente.UseVisualStyleBackColor = true;
            this.btnPáginaSiguiente.Click += new System.EventHandler( this.btnPáginaSiguiente_Click );
            // 
            // btnPaginaAnterior
            // 
            this.btnPaginaAnterior.Image = global::PSDefinicionImpuestos.Properties.Resources.Izquierda64;
            this.btnPaginaAnterior.Location = new System.Drawing.Point( 203, 8 );
            this.btnPaginaAnterior.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.btnPaginaAnterior.Name = "btnPaginaAnterior";
            this.btnPaginaAnterior.Size = new System.Drawing.Size( 89, 66 );
            this.btnPaginaAnterior.TabIndex = 23;
            this.btnPaginaAnterior.UseVisualStyleBackColor = true;
            this.btnPaginaAnterior.Click += new System.EventHandler( this.btnPaginaAnterior_Click );
            // 
            // btnPaginaInicial
            // 
            this.btnPaginaInicial.Image = global::PSDefinicionImpuestos.Properties.Resources.Inicio64;
            this.btnPaginaInicial.Location = new System.Drawing.Point( 107, 8 );
            this.btnPaginaInicial.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.btnPaginaInicial.Name = "btnPaginaInicial";
            this.btnPaginaInicial.Size = new System.Drawing.Size( 89, 66 );
            this.btnPaginaInicial.TabIndex = 22;
            this.btnPaginaInicial.UseVisualStyleBackColor = true;
            this.btnPaginaInicial.Click += new System.EventHandler( this.btnPaginaInicial_Click );
            // 
            // btnImprimir
            // 
            this.btnImprimir.Image = global::PSDefinicionImpuestos.Properties.Resources.Imprimir64;
            this.btnImprimir.Location = new System.Drawing.Point( 11, 8 );
            this.btnImprimir.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size( 89, 66 );
            this.btnImprimir.TabIndex = 21;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler( this.btnImprimir_Click );
            // 
            // FrmReporte
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 19F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size( 822, 661 );
            this.Controls.Add( this.lblNumeroPagina );
            this.Controls.Add( this.btnGuardar );
            this.Controls.Add( this.cmbZoom );
            this.Controls.Add( this.btnSalir );
            this.Controls.Add( this.btnPaginaFinal );
            this.Controls.Add( this.btnPáginaSiguiente );
            this.Controls.Add( this.btnPaginaAnterior );
            this.Controls.Add( this.btnPaginaInicial );
            this.Controls.Add( this.btnImprimir );
            this.Controls.Add( this.axViewPro1 );
            this.Font = new System.Drawing.Font( "Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
            this.MaximumSize = new System.Drawing.Size( 828, 685 );
            this.MinimumSize = new System.Drawing.Size( 828, 685 );
            this.Name = "FrmReporte";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VISTA PRELIMINAR";
            this.Load += new System.EventHandler( this.FrmReporte_Load );
            this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.FrmReporte_KeyDown );
            ( (System.ComponentModel.ISupportInitialize)( this.axViewPro1 ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Starts at 1, and saltoPagina adds one for each page break. Navigation uses PaginaActual
        /// instead.
        /// </summary>
        public int pagina = 1;
        public FrmReporte( )
        {
            InitializeComponent();
            // Lets the form's KeyDown handler see Escape even while a button or the combo box has
            // focus.
            KeyPreview = true;

            PaginaActual = 1;
            // The order of these items must match the case indexes in
            // cmbZoom_SelectedIndexChanged, where index 0 means 30 and index 8 means 200.
            cmbZoom.Items.Add( "30%" );
            cmbZoom.Items.Add( "50%" );
            cmbZoom.Items.Add( "70%" );
            cmbZoom.Items.Add( "80%" );
            cmbZoom.Items.Add( "90%" );
            cmbZoom.Items.Add( "100%" );
            cmbZoom.Items.Add( "130%" );
            cmbZoom.Items.Add( "150%" );
            cmbZoom.Items.Add( "200%" );
        }

        private void FrmReporte_Load( object sender, EventArgs e )
        {
            // Shares the DataTable held in the static FrmConsultas field. It must not be null and
            // must have the columns COD1_ART, DES1_ART, DESC1 and DESC2, which RenglonCuadro
            // reads.
            Muestra = FrmConsultas.Muestra;

            TotalArticulos = Muestra.Rows.Count;
            // Integer division plus a remainder check gives the ceiling. For example, 130 rows
            // give 2 pages, 131 rows give 2 plus 1, or 3 pages, and 0 rows give 0 pages.
            TotalPagina = ( Muestra.Rows.Count ) / 65;
            if( Muestra.Rows.Count % 65 > 0 )
            {
                TotalPagina++;
            }
            // Reportes builds the whole document and shows page 1.
            Cursor.Current = Cursors.WaitCursor;
            Reportes();
            Cursor.Current = Cursors.Default;
        }

        private void btnImprimir_Click( object sender, EventArgs e )
        {
            // Prints every page of the finished document, not only the one on screen.
            axViewPro1.Action = enumAction.PrintAll;
        }

        private void btnPaginaInicial_Click( object sender, EventArgs e )
        {
            PaginaActual = 1;
            // Sets the page before Preview so the redraw shows page 1; the label is then rebuilt
            // from the control's total.
            axViewPro1.CurrentPage = 1;
            axViewPro1.Preview();
            lblNumeroPagina.Text = "Página: 1/" + axViewPro1.TotalPages;
        }

        private void btnPaginaAnterior_Click( object sender, EventArgs e )
        {
            // Stops at page 1, so PaginaActual never drops below one. The label is refreshed
            // whether or not the page changed.
            if( PaginaActual > 1 && axViewPro1.TotalPages >= PaginaActual )
            {
                PaginaActual--;
                // CurrentPage takes a 16-bit value, so Convert.ToInt16 throws an OverflowException
                // for page numbers above 32767.
                axViewPro1.CurrentPage = Convert.ToInt16( PaginaActual );
                axViewPro1.Preview();
            }
            lblNumeroPagina.Text = "Página: " + PaginaActual + "/" + axViewPro1.TotalPages;
        }

        private void btnPáginaSiguiente_Click( object sender, EventArgs e )
        {
            // Moves forward only while pages remain beyond PaginaActual. On the last page, the
            // click just repeats the label.
            if( axViewPro1.TotalPages > PaginaActual )
            {
                PaginaActual++;
                axViewPro1.CurrentPage = Convert.ToInt16( PaginaActual );
                axViewPro1.Preview();
            }
            lblNumeroPagina.Text = "Página: " + PaginaActual + "/" + axViewPro1.TotalPages;
        }

        private void btnPaginaFinal_Click( object sender, EventArgs e )
        {
            // Jumps to the last page. numerodepagina then sets PaginaActual to match and redraws.
            axViewPro1.CurrentPage = axViewPro1.TotalPages;
            numerodepagina();
        }

        private void btnGuardar_Click( object sender, EventArgs e )
        {
            string nombreArchivo = CuadroDeNombre();
            // An empty or null name, for example when the name dialog gives none, skips the export
            // and the message.
            if( nombreArchivo != "" && nombreArchivo != null )
            {
                // Exports only the page on screen, as an EMF file named by the user, in a TEMP
                // folder under the application's startup path.
                axViewPro1.ExportPage( Application.StartupPath + @"\TEMP\" + nombreArchivo + ".emf", axViewPro1.CurrentPage );
                MessageBox.Show( "Se grabó la página: " + axViewPro1.CurrentPage + Environment.NewLine + "En " + Application.StartupPath + @"\TEMP\" + nombreArchivo + ".emf", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }

        private void btnSalir_Click( object sender, EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Sets PaginaActual to TotalPages, so it is correct only after CurrentPage has been moved
        /// to the last page, as btnPaginaFinal_Click does before calling it.
        /// </summary>
        private void numerodepagina( )
        {
            PaginaActual = axViewPro1.TotalPages;
            axViewPro1.Preview();
            lblNumeroPagina.Text = "Página: " + axViewPro1.CurrentPage + "/" + axViewPro1.TotalPages;
        }

        private void cmbZoom_SelectedIndexChanged( object sender, EventArgs e )
        {
            // An index of -1, meaning nothing selected, matches no case and leaves the zoom
            // unchanged.
            switch( cmbZoom.SelectedIndex )
            {
                case 0:
                    axViewPro1.Zoom = 30;
                    break;

                case 1:
                    axViewPro1.Zoom = 50;
                    break;

                case 2:
                    axViewPro1.Zoom = 70;
                    break;

                case 3:
                    axViewPro1.Zoom = 80;
                    break;

                case 4:
                    axViewPro1.Zoom = 90;
                    break;

                case 5:
                    axViewPro1.Zoom = 100;
                    break;

                case 6:
                    axViewPro1.Zoom = 130;
                    break;

                case 7:
                    axViewPro1.Zoom = 150;
                    break;

                case 8:
                    axViewPro1.Zoom = 200;
                    break;
            }
        }

        private void FrmReporte_KeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Escape )
            {
                Close();
            }
        }

        private string CuadroDeNombre( )
        {
            // Shows the name dialog modally. The result comes back through the static
            // FrmCuadroNombre.nombre field, read after the dialog is disposed.
            FrmCuadroNombre form = new FrmCuadroNombre();
            form.ShowDialog();
            form.Dispose();
            return FrmCuadroNombre.nombre;
        }

        private void Reportes( )
        {
            axViewPro1.StartDoc();              // Start a multi-page output document
            EncabezadoReportes();
            Cuerpo();
            axViewPro1.EndDoc();// End the multi-page output document.
            // After EndDoc, the control's Action is set to Reset, then page 1 is selected and
            // previewed. This way the view starts at the top whatever page drawing ended on.
            axViewPro1.Action = enumAction.Reset;
            PaginaActual = 1;
            axViewPro1.CurrentPage = 1;
            axViewPro1.Preview();
            lblNumeroPagina.Text = "Página: 1/" + axViewPro1.TotalPages;
        }

        /// <summary>
        /// Draws the page header and then the column heads. It runs once from Reportes and again
        /// from saltoPagina for every new page, querying tblEmpresa each time. The table needs a
        /// row with COD_EMPRESA = 1, or Rows[0] throws.
        /// </summary>
        public void EncabezadoReportes( )
        {
            string Filtro = "";
            DbConnection DbConn = null;
            DbConn = Conexiones.Conexion( Globales.sCadenaDeConexionBD, Globales.bytManejadorBD );
            Empresa = Conexiones.DevuelveDataTable( DbConn, "SELECT * FROM tblEmpresa WHERE COD_EMPRESA = 1" );
            DbConn.Close();

            // SaveAttributes and RestoreAttributes bracket the font and colour changes, so the
            // caller's drawing settings come back afterwards.
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 8;
            axViewPro1.FontName = enumFontName.Arial;
            axViewPro1.ForeColor = Color.Blue;
            iRenglon = 0;

            axViewPro1.DrawText( 0, iRenglon, "Empresa    : " + Empresa.Rows[0]["NOM_EMP"].ToString() );
            axViewPro1.DrawText( 6500, iRenglon, "Reporte  : Definición de Impuestos" );
            iRenglon += 200;
            axViewPro1.DrawText( 0, iRenglon, "Dirección  : " + Empresa.Rows[0]["DIR1_EMP"].ToString() );
            iRenglon += 200;
            axViewPro1.DrawText( 0, iRenglon, "R.F.C.     : " + Empresa.Rows[0]["RFC1_EMP"].ToString() );
            // Only the day is zero-padded. For example, day 5 of month 3 prints as 05/3/ followed
            // by the year.
            axViewPro1.DrawText( 6500, iRenglon, "Fecha    : " + System.DateTime.Now.Day.ToString( "00" ) + '/' + System.DateTime.Now.Month + '/' + System.DateTime.Now.Year );
            iRenglon += 200;
            axViewPro1.DrawText( 0, iRenglon, "Teléfono   : " + Empresa.Rows[0]["TEL1_EMP"].ToString() );
            // The numerator is the control's TotalPages at the moment this header is drawn. The
            // denominator is TotalPagina from the load handler.
            axViewPro1.DrawText( 6500, iRenglon, "Página   : " + axViewPro1.TotalPages + "/" + TotalPagina );
            iRenglon += 200;

            axViewPro1.DrawLine2( 0, iRenglon, 10500, iRenglon );
            iRenglon += 100;

            // Filtro is set before the switch so the suffix applies to every case. Case 1 replaces
            // an empty Filtro with "Sin Filtros".
            if( IncluirImptoImporte == true )
            {
                Filtro = "-- Impuesto en importe";
            }

            // Cases 8, 12, 14, 15 and 16 print two lines, so their header is 200 units taller
            // while each page still holds 65 rows.
            switch( FiltroTitulo )
            {
                case 1:
                    if( IncluirImptoImporte == false )
                    {
                        Filtro = "Sin Filtros";
                    }
                    axViewPro1.DrawText( 0, iRenglon, Filtro );
                    iRenglon += 200;
                    break;
                case 2:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado por el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 3:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado por el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 4:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado por el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%) " + "y el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 5:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado hasta el artículo: " + Al + " " + Filtro );
                    iRenglon += 200;
                    break;
                case 6:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado hasta el artículo: " + Al + " y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 7:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado hasta el artículo: " + Al + " y con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 8:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado hasta el artículo: " + Al + ", con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)" );
                    iRenglon += 200;
                    axViewPro1.DrawText( 0, iRenglon, "Y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 9:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado desde el artículo: " + Del + " " + Filtro );
                    iRenglon += 200;
                    break;
                case 10:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado desde el artículo: " + Del + " y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 11:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado desde el artículo: " + Del + " y con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 12:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado desde el artículo: " + Del + ", con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)" );
                    iRenglon += 200;
                    axViewPro1.DrawText( 0, iRenglon, "Y con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 13:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado por Artículo del: " + Del + "  al " + Al + " " + Filtro );
                    iRenglon += 200;
                    break;
                case 14:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado por Artículo: del: " + Del + "  al " + Al );
                    iRenglon += 200;
                    axViewPro1.DrawText( 0, iRenglon, "Con el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 15:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado por Artículo del: " + Del + "  al " + Al );
                    iRenglon += 200;
                    axViewPro1.DrawText( 0, iRenglon, "Con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
                case 16:
                    axViewPro1.DrawText( 0, iRenglon, "Filtrado por Artículo del: " + Del + "  al " + Al );
                    iRenglon += 200;
                    axViewPro1.DrawText( 0, iRenglon, "Con el impuesto1: " + Filtro1 + " (" + porcentaje1 + "%)" + "y el impuesto2: " + Filtro2 + " (" + porcentaje2 + "%) " + Filtro );
                    iRenglon += 200;
                    break;
            }
            // Two rules 100 units apart close the header, then 200 units of space come before the
            // column heads.
            axViewPro1.DrawLine2( 0, iRenglon, 10500, iRenglon );
            iRenglon += 100;
            axViewPro1.DrawLine2( 0, iRenglon, 10500, iRenglon );
            iRenglon += 200;

            axViewPro1.RestoreAttributes();

            RenglonCuadroEncabezado();
        }

        /// <summary>
        /// Draws the boxed column-heading row. Its vertical lines at 0, 2500, 7250, 8875 and 10500
        /// must match those in RenglonCuadro so the columns line up.
        /// </summary>
        public void RenglonCuadroEncabezado( )
        {
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = enumFontName.LetterGothic;
            axViewPro1.ForeColor = Color.Black;

            // Text sits 50 units below the row's top line, inside its 200-unit box.
            axViewPro1.DrawText( 700, iRenglon + 50, "Código Principal" );
            axViewPro1.DrawText( 4400, iRenglon + 50, "Descripción Artículo" );
            axViewPro1.DrawText( 7550, iRenglon + 50, "Primer Impuesto" );
            axViewPro1.DrawText( 9175, iRenglon + 50, "Segundo Impuesto" );

            axViewPro1.RestoreAttributes();

            //DIBUJA EL RECUADRO DE LA COLUMNA 
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = enumFontName.LetterGothic;
            axViewPro1.ForeColor = Color.LightGray;

            axViewPro1.DrawLine2( 0, iRenglon, 10500, iRenglon );
            axViewPro1.DrawLine2( 0, iRenglon, 0, iRenglon + 200 );
            axViewPro1.DrawLine2( 2500, iRenglon, 2500, iRenglon + 200 );
            axViewPro1.DrawLine2( 7250, iRenglon, 7250, iRenglon + 200 );
            axViewPro1.DrawLine2( 8875, iRenglon, 8875, iRenglon + 200 );
            axViewPro1.DrawLine2( 10500, iRenglon, 10500, iRenglon + 200 );

            // Advances one row before the bottom rule, so the next row starts on that rule.
            iRenglon += 200;

            axViewPro1.DrawLine2( 0, iRenglon, 10500, iRenglon );

            axViewPro1.RestoreAttributes();
        }

        /// <summary>
        /// Draws data row x with the same column layout as the heading row, then advances iRenglon
        /// by 200. x must be a valid row index of Muestra.
        /// </summary>
        public void RenglonCuadro( int x )
        {
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = enumFontName.LetterGothic;
            axViewPro1.ForeColor = Color.Black;

            string descripcion = Muestra.Rows[x]["DES1_ART"].ToString();
            // Descriptions are cut to 55 characters to fit the column between 2500 and 7250. For
            // example, 70 characters become the first 55.
            if( descripcion.Length > 55 )
            {
                descripcion = descripcion.Substring( 0, 55 );
            }

            axViewPro1.DrawText( 50, iRenglon + 50, Muestra.Rows[x]["COD1_ART"].ToString() );
            axViewPro1.DrawText( 2550, iRenglon + 50, descripcion );
            axViewPro1.DrawText( 7800, iRenglon + 50, Muestra.Rows[x]["DESC1"].ToString() );
            axViewPro1.DrawText( 9425, iRenglon + 50, Muestra.Rows[x]["DESC2"].ToString() );

            axViewPro1.RestoreAttributes();

            //DIBUJA EL RENGLON 
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 6;
            axViewPro1.FontName = enumFontName.LetterGothic;
            axViewPro1.ForeColor = Color.LightGray;

            axViewPro1.DrawLine2( 0, iRenglon, 10500, iRenglon );
            axViewPro1.DrawLine2( 0, iRenglon, 0, iRenglon + 200 );
            axViewPro1.DrawLine2( 2500, iRenglon, 2500, iRenglon + 200 );
            axViewPro1.DrawLine2( 7250, iRenglon, 7250, iRenglon + 200 );
            axViewPro1.DrawLine2( 8875, iRenglon, 8875, iRenglon + 200 );
            axViewPro1.DrawLine2( 10500, iRenglon, 10500, iRenglon + 200 );

            iRenglon += 200;

            axViewPro1.DrawLine2( 0, iRenglon, 10500, iRenglon );

            axViewPro1.RestoreAttributes();
        }

        public void Cuerpo( )
        {
            int limite = 0;
            for( int x = 0; Muestra.Rows.Count > x; x++ )
            {
                // A break comes before every 65th row. With 140 rows, row 65 starts page 2 (limite
                // becomes 65), row 130 starts page 3, and rows 130 to 139 fill it.
                if( x == limite + 65 )
                {
                    saltoPagina();
                    limite += 65;
                    RenglonCuadro( x );
                }
                else
                {
                    RenglonCuadro( x );
                }
            }

            // The total is drawn 400 units below the last row, with no page-break check, so it
            // always lands on the page that holds the final row.
            iRenglon += 400;
            axViewPro1.SaveAttributes();
            axViewPro1.FontSize = 10;
            axViewPro1.FontName = enumFontName.LetterGothic;
            axViewPro1.ForeColor = Color.Blue;
            axViewPro1.FontBold = true;

            // TotalArticulos equals Muestra.Rows.Count, as set in the load handler.
            axViewPro1.DrawText( 50, iRenglon + 50, "TOTAL DE ARTÍCULOS: " + TotalArticulos );

            axViewPro1.RestoreAttributes();
        }

        public void saltoPagina( )
        {
            // The position is reset before NewPage and the header, so the new page's header and
            // column heads start at the top.
            iRenglon = 0;
            pagina++;
            axViewPro1.NewPage();
            EncabezadoReportes();
        }
    }
}
