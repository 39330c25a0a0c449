using System;
using System.Data.Common;
using PS_Conexiones;

namespace PS_ValidacionesCFDI
{
    /// <summary>
    /// Validaciones del CFDI antes de timbrarlo: el total contra su límite y los catálogos del SAT.
    /// </summary>
    public class PSValidacionesCFDI
    {
        /// <summary>
        /// Catálogos del SAT que entrega RegresaTablasCFDI.
        /// </summary>
        public enum Listas
        {
            CATUsoCFDI
        }

        /// <summary>
        /// Catálogo c_UsoCFDI del SAT (CFDI 3.3): clave y descripción.
        /// </summary>
        private static readonly string[,] arrUsosCFDI =
        {
            { "G01", "Adquisición de mercancías" },
            { "G02", "Devoluciones, descuentos o bonificaciones" },
            { "G03", "Gastos en general" },
            { "I01", "Construcciones" },
            { "I02", "Mobiliario y equipo de oficina por inversiones" },
            { "I03", "Equipo de transporte" },
            { "I04", "Equipo de cómputo y accesorios" },
            { "I05", "Dados, troqueles, moldes, matrices y herramental" },
            { "I06", "Comunicaciones telefónicas" },
            { "I07", "Comunicaciones satelitales" },
            { "I08", "Otra maquinaria y equipo" },
            { "D01", "Honorarios médicos, dentales y gastos hospitalarios" },
            { "D02", "Gastos médicos por incapacidad o discapacidad" },
            { "D03", "Gastos funerales" },
            { "D04", "Donativos" },
            { "D05", "Intereses reales efectivamente pagados por créditos hipotecarios (casa habitación)" },
            { "D06", "Aportaciones voluntarias al SAR" },
            { "D07", "Primas por seguros de gastos médicos" },
            { "D08", "Gastos de transportación escolar obligatoria" },
            { "D09", "Depósitos en cuentas para el ahorro, primas que tengan como base planes de pensiones" },
            { "D10", "Pagos por servicios educativos (colegiaturas)" },
            { "P01", "Por definir" },
        };

        private string sCadenaDeConexion = "";

        /// <summary>
        /// Guarda la cadena de conexión de la base de datos de la que se lee el límite.
        /// </summary>
        /// <param name="sCadenaConexionBD">Cadena de Conexión de la base de datos.</param>
        /// <param name="sCadenaConexionSegunda">Segunda cadena de conexión (no se usa aquí).</param>
        public void AsignarConexiones(string sCadenaConexionBD, string sCadenaConexionSegunda)
        {
            sCadenaDeConexion = sCadenaConexionBD;
        }

        /// <summary>
        /// Valida el total del CFDI contra el límite de su tipo de factura (tblLimitesCFDI).
        /// </summary>
        /// <param name="bytTipoFactura">Tipo de factura: 1 normal, 3 con complemento INE.</param>
        /// <param name="dTotal">Total del CFDI.</param>
        /// <param name="dLimite">Devuelve el límite del tipo (0 si no tiene).</param>
        /// <param name="sMensajeError">Motivo del rechazo; null cuando se puede confirmar.</param>
        /// <returns>True dentro del límite; false con mensaje si se rechaza, o sin él si rebasa el límite.</returns>
        public bool ValidaTotalCFDI(byte bytTipoFactura, double dTotal, ref double dLimite, out string sMensajeError)
        {
            sMensajeError = null;
            if (dTotal < 0)
            {
                sMensajeError = "El total del CFDI no puede ser negativo.";
                return false;
            }

            try
            {
                using (DbConnection cnxBD = Conexiones.Conexion(sCadenaDeConexion, 0))
                {
                    object objLimite = Conexiones.DevuelveComando(cnxBD, "SELECT LIMITE FROM tblLimitesCFDI WHERE TIPO_FAC=?", (int)bytTipoFactura).ExecuteScalar();
                    dLimite = objLimite == null || objLimite is DBNull ? 0 : Convert.ToDouble(objLimite);
                }
            }
            catch (Exception ex)
            {
                sMensajeError = "No se pudo leer el límite del CFDI: " + ex.Message;
                return false;
            }

            // Sin límite para el tipo, cualquier total pasa.
            return dLimite == 0 || dTotal <= dLimite;
        }

        /// <summary>
        /// Devuelve un catálogo del SAT: renglón 0 las claves y renglón 1 las descripciones.
        /// </summary>
        /// <param name="arrTabla">Tabla que se llena.</param>
        /// <param name="lista">Catálogo a devolver.</param>
        /// <returns>True si la tabla quedó llena.</returns>
        public bool RegresaTablasCFDI(ref string[,] arrTabla, Listas lista)
        {
            int iRenglones = arrUsosCFDI.GetLength(0);

            arrTabla = new string[2, iRenglones];
            for (int i = 0; i < iRenglones; i++)
            {
                arrTabla[0, i] = arrUsosCFDI[i, 0];
                arrTabla[1, i] = arrUsosCFDI[i, 1];
            }
            return iRenglones > 0;
        }
    }
}
