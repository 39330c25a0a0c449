// Sustituto del servicio remoto PSServicios (contrato PS.IPSServicios de la parte 002), que no se
// puede tener en esta máquina. Hospeda el contrato con ServiceHost y basicHttpBinding en la
// dirección DireccionServicio del App.config y contesta cada operación con lo que recibe: su
// nombre y sus argumentos, en el tipo que la operación devuelve.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Threading;
using PS_Comunicacion.PS;

namespace PSServicios
{
    /// <summary>
    /// Inicio del sustituto: abre el servicio y queda esperando hasta que lo terminen (Ctrl+C).
    /// </summary>
    public static class Servidor
    {
        static void Main()
        {
            string sDireccion = ConfigurationManager.AppSettings["DireccionServicio"];
            Abre(sDireccion);
            Console.WriteLine("Servicio PSServicios en " + sDireccion + " (Ctrl+C para terminar).");
            Thread.Sleep(Timeout.Infinite);
        }


        /// <summary>
        /// Abre el contrato IPSServicios en la dirección dada, con basicHttpBinding.
        /// </summary>
        public static ServiceHost Abre(string sDireccion)
        {
            ServiceHost anfitrion = new Anfitrion();
            anfitrion.AddServiceEndpoint(typeof(IPSServicios), new BasicHttpBinding(), sDireccion);
            anfitrion.Open();
            return anfitrion;
        }
    }


    /// <summary>
    /// ServiceHost del contrato: ningún tipo lo implementa método por método; cada operación la
    /// contesta una Respuesta.
    /// </summary>
    class Anfitrion : ServiceHost
    {
        public Anfitrion() : base(typeof(object))
        {
        }

        protected override ServiceDescription CreateDescription(out IDictionary<string, ContractDescription> dicContratos)
        {
            ServiceDescription descripcion = base.CreateDescription(out dicContratos);
            ContractDescription contrato = ContractDescription.GetContract(typeof(IPSServicios));
            foreach (OperationDescription operacion in contrato.Operations)
            {
                operacion.Behaviors.Add(new Respuesta(operacion));
            }
            dicContratos.Add(contrato.ConfigurationName, contrato);
            return descripcion;
        }
    }


    /// <summary>
    /// Contesta una operación con su nombre y sus argumentos: el texto "Operacion(param=valor, ...)"
    /// (string), sus bytes en UTF-8 (byte[]), una tabla con la operación por nombre, los parámetros
    /// por columnas y los argumentos en un renglón (DataTable), o si todos los argumentos traen
    /// texto (bool).
    /// </summary>
    class Respuesta : IOperationBehavior, IOperationInvoker
    {
        private readonly OperationDescription operacion;

        public Respuesta(OperationDescription operacion)
        {
            this.operacion = operacion;
        }

        public object Invoke(object instancia, object[] arrArgumentos, out object[] arrSalidas)
        {
            ParameterInfo[] arrParametros = operacion.SyncMethod.GetParameters();
            string[] arrTextos = new string[arrArgumentos.Length];
            string[] arrPares = new string[arrArgumentos.Length];
            for (int i = 0; i < arrArgumentos.Length; i++)
            {
                arrTextos[i] = Convert.ToString(arrArgumentos[i], CultureInfo.InvariantCulture) ?? "";
                arrPares[i] = arrParametros[i].Name + "=" + arrTextos[i];
            }
            string sTexto = operacion.Name + "(" + string.Join(", ", arrPares) + ")";
            arrSalidas = new object[0];

            Type tipo = operacion.SyncMethod.ReturnType;
            if (tipo == typeof(bool))
            {
                return Array.TrueForAll(arrTextos, sArgumento => sArgumento.Length > 0);
            }
            if (tipo == typeof(byte[]))
            {
                return Encoding.UTF8.GetBytes(sTexto);
            }
            if (tipo == typeof(DataTable))
            {
                DataTable dtbRespuesta = new DataTable(operacion.Name);
                foreach (ParameterInfo parametro in arrParametros)
                {
                    dtbRespuesta.Columns.Add(parametro.Name);
                }
                dtbRespuesta.Rows.Add(arrTextos);
                return dtbRespuesta;
            }
            return sTexto;
        }

        public object[] AllocateInputs()
        {
            return new object[operacion.SyncMethod.GetParameters().Length];
        }

        public IAsyncResult InvokeBegin(object instancia, object[] arrArgumentos, AsyncCallback callback, object estado)
        {
            throw new NotSupportedException();
        }

        public object InvokeEnd(object instancia, out object[] arrSalidas, IAsyncResult resultado)
        {
            throw new NotSupportedException();
        }

        public bool IsSynchronous
        {
            get { return true; }
        }

        public void ApplyDispatchBehavior(OperationDescription descripcion, DispatchOperation despacho)
        {
            despacho.Invoker = this;
        }

        public void AddBindingParameters(OperationDescription descripcion, BindingParameterCollection parametros)
        {
        }

        public void ApplyClientBehavior(OperationDescription descripcion, ClientOperation cliente)
        {
        }

        public void Validate(OperationDescription descripcion)
        {
        }
    }
}
