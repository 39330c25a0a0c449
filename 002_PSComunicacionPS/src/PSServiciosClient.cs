namespace PS_Comunicacion.PS
{
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PSServiciosClient : System.ServiceModel.ClientBase<PS_Comunicacion.PS.IPSServicios>, PS_Comunicacion.PS.IPSServicios {
        
        public PSServiciosClient() {
        }
        
        public PSServiciosClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PSServiciosClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PSServiciosClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PSServiciosClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string BuscaAsentamiento(string pais, string cp, string tipoAsentamiento) {
            return base.Channel.BuscaAsentamiento(pais, cp, tipoAsentamiento);
        }
        
        public string Paises() {
            return base.Channel.Paises();
        }
        
        public string BuscaEstados(string pais) {
            return base.Channel.BuscaEstados(pais);
        }
        
        public string BuscaMunicipio(string pais, string estado) {
            return base.Channel.BuscaMunicipio(pais, estado);
        }
        
        public string BuscaCiudad(string pais, string estado, string municipio) {
            return base.Channel.BuscaCiudad(pais, estado, municipio);
        }
        
        public string BuscaCP(string pais, string estado, string municipio, string ciudad) {
            return base.Channel.BuscaCP(pais, estado, municipio, ciudad);
        }
        
        public string finc() {
            return base.Channel.finc();
        }
        
        public string GuardaComercio(string xmlUsuario) {
            return base.Channel.GuardaComercio(xmlUsuario);
        }
        
        public string EliminaComercio(string Id, string id_Usuario) {
            return base.Channel.EliminaComercio(Id, id_Usuario);
        }
        
        public string DespliegaComercio(string id_Usuario, string id) {
            return base.Channel.DespliegaComercio(id_Usuario, id);
        }
        
        public string BuscaEstadosCP(string cp) {
            return base.Channel.BuscaEstadosCP(cp);
        }

        public string ValidaUsuarioMAyorista(string codigo)
        {
            return base.Channel.ValidaUsuarioMAyorista(codigo);
        }
        
        public string DespliegaPuntosIniciales(string id_Usuario) {
            return base.Channel.DespliegaPuntosIniciales(id_Usuario);
        }
        
        public string GuardaPuntosIniciales(string id_Usuario, int puntos) {
            return base.Channel.GuardaPuntosIniciales(id_Usuario, puntos);
        }
        
        public string DespliegaCondicionesComerciales(string idusuario, string proveedor, PS_Comunicacion.PS.Servicios servicio) {
            return base.Channel.DespliegaCondicionesComerciales(idusuario, proveedor, servicio);
        }
        
        public System.Data.DataTable pruebaBD(string sentencia) {
            return base.Channel.pruebaBD(sentencia);
        }
        
        public string canje(string idusuario, string idUsuarioDestino, string consumo, string servicio, int valor, PS_Comunicacion.PS.Accion accion) {
            return base.Channel.canje(idusuario, idUsuarioDestino, consumo, servicio, valor, accion);
        }
        
        public string CargaSVE(string xmlUsuario) {
            return base.Channel.CargaSVE(xmlUsuario);
        }
        
        public string TrasferenciaSVE(string xmlUsuario) {
            return base.Channel.TrasferenciaSVE(xmlUsuario);
        }
        
        public string SaldoRestantesSVE(string idusuario) {
            return base.Channel.SaldoRestantesSVE(idusuario);
        }
        
        public string HistoricosSVEGrafica(string Mes, string Year, PS_Comunicacion.PS.Opcion Opciones, string idUsuario) {
            return base.Channel.HistoricosSVEGrafica(Mes, Year, Opciones, idUsuario);
        }
        
        public string HistoricosSVEGrid(string idUsuario, string del, string al) {
            return base.Channel.HistoricosSVEGrid(idUsuario, del, al);
        }
        
        public string ConsultarComprasSVE(string idusuario) {
            return base.Channel.ConsultarComprasSVE(idusuario);
        }
        
        public string GuardaTokenPDV(string xmlProducto) {
            return base.Channel.GuardaTokenPDV(xmlProducto);
        }
        
        public string TiposEmails() {
            return base.Channel.TiposEmails();
        }
        
        public string TiposTelefonos() {
            return base.Channel.TiposTelefonos();
        }
        
        public string TiposNegocios(string usuario, string password) {
            return base.Channel.TiposNegocios(usuario, password);
        }
        
        public string CatalogoPaises() {
            return base.Channel.CatalogoPaises();
        }
        
        public string CatalogoEstados(int idPais) {
            return base.Channel.CatalogoEstados(idPais);
        }
        
        public string CatalogoCiudades(int idEstado) {
            return base.Channel.CatalogoCiudades(idEstado);
        }
        
        public string SaldoHijos(string usuario, string password) {
            return base.Channel.SaldoHijos(usuario, password);
        }
        
        public string SaldoHijo(string usuario, string password, string hijo) {
            return base.Channel.SaldoHijo(usuario, password, hijo);
        }
        
        public string ConsultarHijos(string usuario, string password) {
            return base.Channel.ConsultarHijos(usuario, password);
        }
        
        public string InfoGeneralUsuario(string usuario, string password, string hijo) {
            return base.Channel.InfoGeneralUsuario(usuario, password, hijo);
        }
        
        public string TrasferenciaSaldoAHijo(string usuario, string password, string hijo, decimal monto) {
            return base.Channel.TrasferenciaSaldoAHijo(usuario, password, hijo, monto);
        }
        
        public string ValidaUsuario(string usuario, string clave) {
            return base.Channel.ValidaUsuario(usuario, clave);
        }
        
        public string ValidaUsuarioAdministracion(string usuario, string clave) {
            return base.Channel.ValidaUsuarioAdministracion(usuario, clave);
        }
        
        public string BuscaCliente(string rfc) {
            return base.Channel.BuscaCliente(rfc);
        }
        
        public string BuscaClienteRazon(string razonSocial) {
            return base.Channel.BuscaClienteRazon(razonSocial);
        }
        
        public string GuardaClientes(string usuario, string clave, string RFC, string Nombre, string RazonSocial, string Calle, string NumExterior, string NumInterior, string CodigoPostal, string TipoAsentamiento, string Asentamiento, string Ciudad, string Municipio, string Estado, string Pais, string CorreoFacturas) {
            return base.Channel.GuardaClientes(usuario, clave, RFC, Nombre, RazonSocial, Calle, NumExterior, NumInterior, CodigoPostal, TipoAsentamiento, Asentamiento, Ciudad, Municipio, Estado, Pais, CorreoFacturas);
        }
        
        public string Login(string usuario, string clave) {
            return base.Channel.Login(usuario, clave);
        }
        
        public string LoginPortal(string usuario, string clave) {
            return base.Channel.LoginPortal(usuario, clave);
        }
        
        public string GuardaUsuario(string xmlUsuario) {
            return base.Channel.GuardaUsuario(xmlUsuario);
        }
        
        public string GuardaPermisosUsuario(string xmlUsuario, string Codigo_Usuario) {
            return base.Channel.GuardaPermisosUsuario(xmlUsuario, Codigo_Usuario);
        }
        
        public string DespliegaUsuario(string usuario) {
            return base.Channel.DespliegaUsuario(usuario);
        }
        
        public string DespliegaPermisosUsuario(string usuario) {
            return base.Channel.DespliegaPermisosUsuario(usuario);
        }
        
        public string EliminaUsuario(string usuario) {
            return base.Channel.EliminaUsuario(usuario);
        }
        
        public string ListaUsuario(string idGrupo, string idRegion, string estatus, string posicion, string numRegistros, string nombre, string idServicio, string perfil, string rfc, string idUsuario) {
            return base.Channel.ListaUsuario(idGrupo, idRegion, estatus, posicion, numRegistros, nombre, idServicio, perfil, rfc, idUsuario);
        }
        
        public string ListaUsuarioPadre(string idUsuario, string Codigo_Grupo, string idBusqueda) {
            return base.Channel.ListaUsuarioPadre(idUsuario, Codigo_Grupo, idBusqueda);
        }
        
        public string ListaUsuarioHijos(string idUsuario) {
            return base.Channel.ListaUsuarioHijos(idUsuario);
        }
        
        public string pathHijo(string idHijo, string idUsuario) {
            return base.Channel.pathHijo(idHijo, idUsuario);
        }
        
        public string EliminaRegion(string idRegion) {
            return base.Channel.EliminaRegion(idRegion);
        }
        
        public string GuardaRegion(string idRegion, string descripcionRegion) {
            return base.Channel.GuardaRegion(idRegion, descripcionRegion);
        }
        
        public string EliminaGrupo(string idGrupo) {
            return base.Channel.EliminaGrupo(idGrupo);
        }
        
        public string GuardaGrupo(string idGrupo, string descripcionGrupo) {
            return base.Channel.GuardaGrupo(idGrupo, descripcionGrupo);
        }
        
        public string EliminaProveedor(string idProveedor) {
            return base.Channel.EliminaProveedor(idProveedor);
        }
        
        public string GuardaProveedor(string idProvvedor, string xml) {
            return base.Channel.GuardaProveedor(idProvvedor, xml);
        }
        
        public string DespliegaDatosProveedor(string idProveedor) {
            return base.Channel.DespliegaDatosProveedor(idProveedor);
        }
        
        public string GuardaServicio(string xmlUsuario, PS_Comunicacion.PS.Servicios Servicio) {
            return base.Channel.GuardaServicio(xmlUsuario, Servicio);
        }
        
        public string DespliegaServicioUsuario(string idusuario, PS_Comunicacion.PS.Servicios Servicio) {
            return base.Channel.DespliegaServicioUsuario(idusuario, Servicio);
        }
        
        public string EliminaSucuarsal(string Id_Sucursal) {
            return base.Channel.EliminaSucuarsal(Id_Sucursal);
        }
        
        public string EliminaTerminal(string Id_Terminal) {
            return base.Channel.EliminaTerminal(Id_Terminal);
        }
        
        public string GuardaTerminal(string xmlTerminal) {
            return base.Channel.GuardaTerminal(xmlTerminal);
        }
        
        public string GuardaSucursal(string xmlSucursal) {
            return base.Channel.GuardaSucursal(xmlSucursal);
        }
        
        public string DespliegaPeriodo() {
            return base.Channel.DespliegaPeriodo();
        }
        
        public string DespliegaAplicaciones() {
            return base.Channel.DespliegaAplicaciones();
        }
        
        public string DespliegaTiposConsumo() {
            return base.Channel.DespliegaTiposConsumo();
        }
        
        public string GuardaProducto(string xmlUsuario) {
            return base.Channel.GuardaProducto(xmlUsuario);
        }
        
        public string EliminaProducto(string idProducto) {
            return base.Channel.EliminaProducto(idProducto);
        }
        
        public string DespliegaProducto(string idProducto) {
            return base.Channel.DespliegaProducto(idProducto);
        }
        
        public string GuardaProductoUsuario(string xmlProducto) {
            return base.Channel.GuardaProductoUsuario(xmlProducto);
        }
        
        public string DespliegaProductosUsuario(string Id_Usuario) {
            return base.Channel.DespliegaProductosUsuario(Id_Usuario);
        }
        
        public string DespliegaProductoUsuario(string Id_Usuario, string Id_Consumo, string Id_Aplicacion) {
            return base.Channel.DespliegaProductoUsuario(Id_Usuario, Id_Consumo, Id_Aplicacion);
        }
        
        public string DesasignaProductoUsuario(string Id_Usuario, string Id_Producto, string Id_Aplicacion) {
            return base.Channel.DesasignaProductoUsuario(Id_Usuario, Id_Producto, Id_Aplicacion);
        }
        
        public string ApruebaPaquetesTransaccion(int idAplicacion, string codigoUsuario, int cantidad) {
            return base.Channel.ApruebaPaquetesTransaccion(idAplicacion, codigoUsuario, cantidad);
        }
        
        public string SaldoToken(int idAplicacion, string codigoUsuario, int idProducto) {
            return base.Channel.SaldoToken(idAplicacion, codigoUsuario, idProducto);
        }
        
        public string TransaccionAC(int idAplicacion, string codigoUsuario, int cantidad, string archivo) {
            return base.Channel.TransaccionAC(idAplicacion, codigoUsuario, cantidad, archivo);
        }
        
        public string GuardaTablaComerciales(string xmlUsuario) {
            return base.Channel.GuardaTablaComerciales(xmlUsuario);
        }
        
        public string EliminaComerciales(string Id_Tabla) {
            return base.Channel.EliminaComerciales(Id_Tabla);
        }
        
        public string DespliegaComerciales(string Id_Tabla) {
            return base.Channel.DespliegaComerciales(Id_Tabla);
        }
        
        public string CargaTokens(string xmlUsuario) {
            return base.Channel.CargaTokens(xmlUsuario);
        }
        
        public string TrasferenciaTokens(string xmlUsuario) {
            return base.Channel.TrasferenciaTokens(xmlUsuario);
        }
        
        public string TransaccionesCompras(string Id_Cliente, string Del, string Al, string id_Producto) {
            return base.Channel.TransaccionesCompras(Id_Cliente, Del, Al, id_Producto);
        }
        
        public string TransaccionesSaldos(string Id_Cliente, string Del, string Al, string id_Producto) {
            return base.Channel.TransaccionesSaldos(Id_Cliente, Del, Al, id_Producto);
        }
        
        public string TransaccionesProductos(string Id_Cliente, string Del, string Al, string id_Producto) {
            return base.Channel.TransaccionesProductos(Id_Cliente, Del, Al, id_Producto);
        }
        
        public string TransaccionesTranferrencia(string Id_Cliente, string Del, string Al, string id_Producto) {
            return base.Channel.TransaccionesTranferrencia(Id_Cliente, Del, Al, id_Producto);
        }
        
        public string DespliegaProductos(string Id_Usuario) {
            return base.Channel.DespliegaProductos(Id_Usuario);
        }
        
        public string DespliegaDestinos() {
            return base.Channel.DespliegaDestinos();
        }
        
        public string GuardaAviso(string xmlUsuario) {
            return base.Channel.GuardaAviso(xmlUsuario);
        }
        
        public string EliminaAviso(string IdAviso) {
            return base.Channel.EliminaAviso(IdAviso);
        }
        
        public string DespliegaAviso() {
            return base.Channel.DespliegaAviso();
        }
        
        public string RecargasHistoricosGrafica(string Mes, string Year, PS_Comunicacion.PS.Opcion Opciones, string IdCliente) {
            return base.Channel.RecargasHistoricosGrafica(Mes, Year, Opciones, IdCliente);
        }
        
        public string RecargaHistoricoGrid(string Del, string Al, PS_Comunicacion.PS.Carriers Carrier, string posicion, string numRegistros, string IdCliente) {
            return base.Channel.RecargaHistoricoGrid(Del, Al, Carrier, posicion, numRegistros, IdCliente);
        }
        
        public string AgregarComercio(string xmlUsuario) {
            return base.Channel.AgregarComercio(xmlUsuario);
        }
        
        public string ElimanaComercio(string Token, string Id_Usuario) {
            return base.Channel.ElimanaComercio(Token, Id_Usuario);
        }
        
        public string HistoricosPDSGrafica(string Mes, string Year, PS_Comunicacion.PS.Opcion Opciones, string IdCliente) {
            return base.Channel.HistoricosPDSGrafica(Mes, Year, Opciones, IdCliente);
        }
        
        public string HistoricoPDSGrid(string Del, string Al, string Carrier, string posicion, string numRegistros, string IdCliente) {
            return base.Channel.HistoricoPDSGrid(Del, Al, Carrier, posicion, numRegistros, IdCliente);
        }
        
        public string HistoricosTCGrafica(string Mes, string Year, PS_Comunicacion.PS.Opcion Opciones, string IdCliente) {
            return base.Channel.HistoricosTCGrafica(Mes, Year, Opciones, IdCliente);
        }
        
        public string HistoricoTCGrid(string Del, string Al, string posicion, string numRegistros, string IdCliente) {
            return base.Channel.HistoricoTCGrid(Del, Al, posicion, numRegistros, IdCliente);
        }
        
        public string HistoricosTranferGrafica(string Mes, string Year, PS_Comunicacion.PS.Opcion Opciones, string IdCliente) {
            return base.Channel.HistoricosTranferGrafica(Mes, Year, Opciones, IdCliente);
        }
        
        public string HistoricoTranferGrid(string Del, string Al, string posicion, string numRegistros, string IdCliente) {
            return base.Channel.HistoricoTranferGrid(Del, Al, posicion, numRegistros, IdCliente);
        }
        
        public string HistoricoSFEGrafica(string Mes, string Year, PS_Comunicacion.PS.Opcion Opciones, string idUsuario) {
            return base.Channel.HistoricoSFEGrafica(Mes, Year, Opciones, idUsuario);
        }
        
        public string HistoricoSFEGrid(string idUsuario, string del, string al, string posicion, string numRegistros) {
            return base.Channel.HistoricoSFEGrid(idUsuario, del, al, posicion, numRegistros);
        }
        
        public byte[] ObtenerPDF(string idUsuario, string UUID) {
            return base.Channel.ObtenerPDF(idUsuario, UUID);
        }
        
        public string ObtenerCFDi(string idUsuario, string UUID) {
            return base.Channel.ObtenerCFDi(idUsuario, UUID);
        }
        
        public string ActualizarEstatusCFDi(string idUsuario, string UUID, bool Estatus) {
            return base.Channel.ActualizarEstatusCFDi(idUsuario, UUID, Estatus);
        }
        
        public string DespliegaClientesFE(string idUsuario) {
            return base.Channel.DespliegaClientesFE(idUsuario);
        }
        
        public string CargarFolios(string idUsuario, string idDestinoUsuario, int Cantidad) {
            return base.Channel.CargarFolios(idUsuario, idDestinoUsuario, Cantidad);
        }
        
        public string FoliosRestantes(string idusuario) {
            return base.Channel.FoliosRestantes(idusuario);
        }
        
        public string TranferirFolios(string idUsuario, string idOrigenUsuario, string rfcDestino, int Cantidad) {
            return base.Channel.TranferirFolios(idUsuario, idOrigenUsuario, rfcDestino, Cantidad);
        }
        
        public string RazonSocial(string rfc) {
            return base.Channel.RazonSocial(rfc);
        }
        
        public string ConsultarComprasEmisores(string idusuario) {
            return base.Channel.ConsultarComprasEmisores(idusuario);
        }
        
        public string LoginFidelizacion(string usuario, string clave) {
            return base.Channel.LoginFidelizacion(usuario, clave);
        }
        
        public string DespliegaServicioUsuariosFidelizacion(PS_Comunicacion.PS.Servicios Servicio) {
            return base.Channel.DespliegaServicioUsuariosFidelizacion(Servicio);
        }
        
        public bool ValidacionPassword(string Password) {
            return base.Channel.ValidacionPassword(Password);
        }
        
        public string DespliegaFormatos() {
            return base.Channel.DespliegaFormatos();
        }
        
        public string DespliegaEstatus() {
            return base.Channel.DespliegaEstatus();
        }
        
        public string DespliegaLista(PS_Comunicacion.PS.listas lista) {
            return base.Channel.DespliegaLista(lista);
        }
        
        public string DespliegaProveedor(PS_Comunicacion.PS.Servicios Servicio) {
            return base.Channel.DespliegaProveedor(Servicio);
        }
        
        public string BuscaTipoAsentamiento(string pais, string cp) {
            return base.Channel.BuscaTipoAsentamiento(pais, cp);
        }
    }
}
