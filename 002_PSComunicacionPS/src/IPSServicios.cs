#pragma warning disable 1591

namespace PS_Comunicacion.PS {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PS.IPSServicios")]
    public interface IPSServicios {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaAsentamiento", ReplyAction="http://tempuri.org/IPSServicios/BuscaAsentamientoResponse")]
        string BuscaAsentamiento(string pais, string cp, string tipoAsentamiento);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/Paises", ReplyAction="http://tempuri.org/IPSServicios/PaisesResponse")]
        string Paises();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaEstados", ReplyAction="http://tempuri.org/IPSServicios/BuscaEstadosResponse")]
        string BuscaEstados(string pais);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaMunicipio", ReplyAction="http://tempuri.org/IPSServicios/BuscaMunicipioResponse")]
        string BuscaMunicipio(string pais, string estado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaCiudad", ReplyAction="http://tempuri.org/IPSServicios/BuscaCiudadResponse")]
        string BuscaCiudad(string pais, string estado, string municipio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaCP", ReplyAction="http://tempuri.org/IPSServicios/BuscaCPResponse")]
        string BuscaCP(string pais, string estado, string municipio, string ciudad);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/finc", ReplyAction="http://tempuri.org/IPSServicios/fincResponse")]
        string finc();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaComercio", ReplyAction="http://tempuri.org/IPSServicios/GuardaComercioResponse")]
        string GuardaComercio(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaComercio", ReplyAction="http://tempuri.org/IPSServicios/EliminaComercioResponse")]
        string EliminaComercio(string Id, string id_Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaComercio", ReplyAction="http://tempuri.org/IPSServicios/DespliegaComercioResponse")]
        string DespliegaComercio(string id_Usuario, string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaEstadosCP", ReplyAction="http://tempuri.org/IPSServicios/BuscaEstadosCPResponse")]
        string BuscaEstadosCP(string cp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ValidaUsuarioMAyorista", ReplyAction="http://tempuri.org/IPSServicios/ValidaUsuarioMAyoristaResponse")]
        string ValidaUsuarioMAyorista(string codigo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaPuntosIniciales", ReplyAction="http://tempuri.org/IPSServicios/DespliegaPuntosInicialesResponse")]
        string DespliegaPuntosIniciales(string id_Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaPuntosIniciales", ReplyAction="http://tempuri.org/IPSServicios/GuardaPuntosInicialesResponse")]
        string GuardaPuntosIniciales(string id_Usuario, int puntos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaCondicionesComerciales", ReplyAction="http://tempuri.org/IPSServicios/DespliegaCondicionesComercialesResponse")]
        string DespliegaCondicionesComerciales(string idusuario, string proveedor, Servicios servicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/pruebaBD", ReplyAction="http://tempuri.org/IPSServicios/pruebaBDResponse")]
        System.Data.DataTable pruebaBD(string sentencia);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/canje", ReplyAction="http://tempuri.org/IPSServicios/canjeResponse")]
        string canje(string idusuario, string idUsuarioDestino, string consumo, string servicio, int valor, Accion accion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/CargaSVE", ReplyAction="http://tempuri.org/IPSServicios/CargaSVEResponse")]
        string CargaSVE(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TrasferenciaSVE", ReplyAction="http://tempuri.org/IPSServicios/TrasferenciaSVEResponse")]
        string TrasferenciaSVE(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/SaldoRestantesSVE", ReplyAction="http://tempuri.org/IPSServicios/SaldoRestantesSVEResponse")]
        string SaldoRestantesSVE(string idusuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricosSVEGrafica", ReplyAction="http://tempuri.org/IPSServicios/HistoricosSVEGraficaResponse")]
        string HistoricosSVEGrafica(string Mes, string Year, Opcion Opciones, string idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricosSVEGrid", ReplyAction="http://tempuri.org/IPSServicios/HistoricosSVEGridResponse")]
        string HistoricosSVEGrid(string idUsuario, string del, string al);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ConsultarComprasSVE", ReplyAction="http://tempuri.org/IPSServicios/ConsultarComprasSVEResponse")]
        string ConsultarComprasSVE(string idusuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaTokenPDV", ReplyAction="http://tempuri.org/IPSServicios/GuardaTokenPDVResponse")]
        string GuardaTokenPDV(string xmlProducto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TiposEmails", ReplyAction="http://tempuri.org/IPSServicios/TiposEmailsResponse")]
        string TiposEmails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TiposTelefonos", ReplyAction="http://tempuri.org/IPSServicios/TiposTelefonosResponse")]
        string TiposTelefonos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TiposNegocios", ReplyAction="http://tempuri.org/IPSServicios/TiposNegociosResponse")]
        string TiposNegocios(string usuario, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/CatalogoPaises", ReplyAction="http://tempuri.org/IPSServicios/CatalogoPaisesResponse")]
        string CatalogoPaises();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/CatalogoEstados", ReplyAction="http://tempuri.org/IPSServicios/CatalogoEstadosResponse")]
        string CatalogoEstados(int idPais);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/CatalogoCiudades", ReplyAction="http://tempuri.org/IPSServicios/CatalogoCiudadesResponse")]
        string CatalogoCiudades(int idEstado);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/SaldoHijos", ReplyAction="http://tempuri.org/IPSServicios/SaldoHijosResponse")]
        string SaldoHijos(string usuario, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/SaldoHijo", ReplyAction="http://tempuri.org/IPSServicios/SaldoHijoResponse")]
        string SaldoHijo(string usuario, string password, string hijo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ConsultarHijos", ReplyAction="http://tempuri.org/IPSServicios/ConsultarHijosResponse")]
        string ConsultarHijos(string usuario, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/InfoGeneralUsuario", ReplyAction="http://tempuri.org/IPSServicios/InfoGeneralUsuarioResponse")]
        string InfoGeneralUsuario(string usuario, string password, string hijo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TrasferenciaSaldoAHijo", ReplyAction="http://tempuri.org/IPSServicios/TrasferenciaSaldoAHijoResponse")]
        string TrasferenciaSaldoAHijo(string usuario, string password, string hijo, decimal monto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ValidaUsuario", ReplyAction="http://tempuri.org/IPSServicios/ValidaUsuarioResponse")]
        string ValidaUsuario(string usuario, string clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ValidaUsuarioAdministracion", ReplyAction="http://tempuri.org/IPSServicios/ValidaUsuarioAdministracionResponse")]
        string ValidaUsuarioAdministracion(string usuario, string clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaCliente", ReplyAction="http://tempuri.org/IPSServicios/BuscaClienteResponse")]
        string BuscaCliente(string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaClienteRazon", ReplyAction="http://tempuri.org/IPSServicios/BuscaClienteRazonResponse")]
        string BuscaClienteRazon(string razonSocial);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaClientes", ReplyAction="http://tempuri.org/IPSServicios/GuardaClientesResponse")]
        string GuardaClientes(string usuario, string clave, string RFC, string Nombre, string RazonSocial, string Calle, string NumExterior, string NumInterior, string CodigoPostal, string TipoAsentamiento, string Asentamiento, string Ciudad, string Municipio, string Estado, string Pais, string CorreoFacturas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/Login", ReplyAction="http://tempuri.org/IPSServicios/LoginResponse")]
        string Login(string usuario, string clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/LoginPortal", ReplyAction="http://tempuri.org/IPSServicios/LoginPortalResponse")]
        string LoginPortal(string usuario, string clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaUsuario", ReplyAction="http://tempuri.org/IPSServicios/GuardaUsuarioResponse")]
        string GuardaUsuario(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaPermisosUsuario", ReplyAction="http://tempuri.org/IPSServicios/GuardaPermisosUsuarioResponse")]
        string GuardaPermisosUsuario(string xmlUsuario, string Codigo_Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaUsuario", ReplyAction="http://tempuri.org/IPSServicios/DespliegaUsuarioResponse")]
        string DespliegaUsuario(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaPermisosUsuario", ReplyAction="http://tempuri.org/IPSServicios/DespliegaPermisosUsuarioResponse")]
        string DespliegaPermisosUsuario(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaUsuario", ReplyAction="http://tempuri.org/IPSServicios/EliminaUsuarioResponse")]
        string EliminaUsuario(string usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ListaUsuario", ReplyAction="http://tempuri.org/IPSServicios/ListaUsuarioResponse")]
        string ListaUsuario(string idGrupo, string idRegion, string estatus, string posicion, string numRegistros, string nombre, string idServicio, string perfil, string rfc, string idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ListaUsuarioPadre", ReplyAction="http://tempuri.org/IPSServicios/ListaUsuarioPadreResponse")]
        string ListaUsuarioPadre(string idUsuario, string Codigo_Grupo, string idBusqueda);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ListaUsuarioHijos", ReplyAction="http://tempuri.org/IPSServicios/ListaUsuarioHijosResponse")]
        string ListaUsuarioHijos(string idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/pathHijo", ReplyAction="http://tempuri.org/IPSServicios/pathHijoResponse")]
        string pathHijo(string idHijo, string idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaRegion", ReplyAction="http://tempuri.org/IPSServicios/EliminaRegionResponse")]
        string EliminaRegion(string idRegion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaRegion", ReplyAction="http://tempuri.org/IPSServicios/GuardaRegionResponse")]
        string GuardaRegion(string idRegion, string descripcionRegion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaGrupo", ReplyAction="http://tempuri.org/IPSServicios/EliminaGrupoResponse")]
        string EliminaGrupo(string idGrupo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaGrupo", ReplyAction="http://tempuri.org/IPSServicios/GuardaGrupoResponse")]
        string GuardaGrupo(string idGrupo, string descripcionGrupo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaProveedor", ReplyAction="http://tempuri.org/IPSServicios/EliminaProveedorResponse")]
        string EliminaProveedor(string idProveedor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaProveedor", ReplyAction="http://tempuri.org/IPSServicios/GuardaProveedorResponse")]
        string GuardaProveedor(string idProvvedor, string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaDatosProveedor", ReplyAction="http://tempuri.org/IPSServicios/DespliegaDatosProveedorResponse")]
        string DespliegaDatosProveedor(string idProveedor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaServicio", ReplyAction="http://tempuri.org/IPSServicios/GuardaServicioResponse")]
        string GuardaServicio(string xmlUsuario, Servicios Servicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaServicioUsuario", ReplyAction="http://tempuri.org/IPSServicios/DespliegaServicioUsuarioResponse")]
        string DespliegaServicioUsuario(string idusuario, Servicios Servicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaSucuarsal", ReplyAction="http://tempuri.org/IPSServicios/EliminaSucuarsalResponse")]
        string EliminaSucuarsal(string Id_Sucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaTerminal", ReplyAction="http://tempuri.org/IPSServicios/EliminaTerminalResponse")]
        string EliminaTerminal(string Id_Terminal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaTerminal", ReplyAction="http://tempuri.org/IPSServicios/GuardaTerminalResponse")]
        string GuardaTerminal(string xmlTerminal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaSucursal", ReplyAction="http://tempuri.org/IPSServicios/GuardaSucursalResponse")]
        string GuardaSucursal(string xmlSucursal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaPeriodo", ReplyAction="http://tempuri.org/IPSServicios/DespliegaPeriodoResponse")]
        string DespliegaPeriodo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaAplicaciones", ReplyAction="http://tempuri.org/IPSServicios/DespliegaAplicacionesResponse")]
        string DespliegaAplicaciones();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaTiposConsumo", ReplyAction="http://tempuri.org/IPSServicios/DespliegaTiposConsumoResponse")]
        string DespliegaTiposConsumo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaProducto", ReplyAction="http://tempuri.org/IPSServicios/GuardaProductoResponse")]
        string GuardaProducto(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaProducto", ReplyAction="http://tempuri.org/IPSServicios/EliminaProductoResponse")]
        string EliminaProducto(string idProducto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaProducto", ReplyAction="http://tempuri.org/IPSServicios/DespliegaProductoResponse")]
        string DespliegaProducto(string idProducto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaProductoUsuario", ReplyAction="http://tempuri.org/IPSServicios/GuardaProductoUsuarioResponse")]
        string GuardaProductoUsuario(string xmlProducto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaProductosUsuario", ReplyAction="http://tempuri.org/IPSServicios/DespliegaProductosUsuarioResponse")]
        string DespliegaProductosUsuario(string Id_Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaProductoUsuario", ReplyAction="http://tempuri.org/IPSServicios/DespliegaProductoUsuarioResponse")]
        string DespliegaProductoUsuario(string Id_Usuario, string Id_Consumo, string Id_Aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DesasignaProductoUsuario", ReplyAction="http://tempuri.org/IPSServicios/DesasignaProductoUsuarioResponse")]
        string DesasignaProductoUsuario(string Id_Usuario, string Id_Producto, string Id_Aplicacion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ApruebaPaquetesTransaccion", ReplyAction="http://tempuri.org/IPSServicios/ApruebaPaquetesTransaccionResponse")]
        string ApruebaPaquetesTransaccion(int idAplicacion, string codigoUsuario, int cantidad);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/SaldoToken", ReplyAction="http://tempuri.org/IPSServicios/SaldoTokenResponse")]
        string SaldoToken(int idAplicacion, string codigoUsuario, int idProducto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TransaccionAC", ReplyAction="http://tempuri.org/IPSServicios/TransaccionACResponse")]
        string TransaccionAC(int idAplicacion, string codigoUsuario, int cantidad, string archivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaTablaComerciales", ReplyAction="http://tempuri.org/IPSServicios/GuardaTablaComercialesResponse")]
        string GuardaTablaComerciales(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaComerciales", ReplyAction="http://tempuri.org/IPSServicios/EliminaComercialesResponse")]
        string EliminaComerciales(string Id_Tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaComerciales", ReplyAction="http://tempuri.org/IPSServicios/DespliegaComercialesResponse")]
        string DespliegaComerciales(string Id_Tabla);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/CargaTokens", ReplyAction="http://tempuri.org/IPSServicios/CargaTokensResponse")]
        string CargaTokens(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TrasferenciaTokens", ReplyAction="http://tempuri.org/IPSServicios/TrasferenciaTokensResponse")]
        string TrasferenciaTokens(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TransaccionesCompras", ReplyAction="http://tempuri.org/IPSServicios/TransaccionesComprasResponse")]
        string TransaccionesCompras(string Id_Cliente, string Del, string Al, string id_Producto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TransaccionesSaldos", ReplyAction="http://tempuri.org/IPSServicios/TransaccionesSaldosResponse")]
        string TransaccionesSaldos(string Id_Cliente, string Del, string Al, string id_Producto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TransaccionesProductos", ReplyAction="http://tempuri.org/IPSServicios/TransaccionesProductosResponse")]
        string TransaccionesProductos(string Id_Cliente, string Del, string Al, string id_Producto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TransaccionesTranferrencia", ReplyAction="http://tempuri.org/IPSServicios/TransaccionesTranferrenciaResponse")]
        string TransaccionesTranferrencia(string Id_Cliente, string Del, string Al, string id_Producto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaProductos", ReplyAction="http://tempuri.org/IPSServicios/DespliegaProductosResponse")]
        string DespliegaProductos(string Id_Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaDestinos", ReplyAction="http://tempuri.org/IPSServicios/DespliegaDestinosResponse")]
        string DespliegaDestinos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/GuardaAviso", ReplyAction="http://tempuri.org/IPSServicios/GuardaAvisoResponse")]
        string GuardaAviso(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/EliminaAviso", ReplyAction="http://tempuri.org/IPSServicios/EliminaAvisoResponse")]
        string EliminaAviso(string IdAviso);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaAviso", ReplyAction="http://tempuri.org/IPSServicios/DespliegaAvisoResponse")]
        string DespliegaAviso();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/RecargasHistoricosGrafica", ReplyAction="http://tempuri.org/IPSServicios/RecargasHistoricosGraficaResponse")]
        string RecargasHistoricosGrafica(string Mes, string Year, Opcion Opciones, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/RecargaHistoricoGrid", ReplyAction="http://tempuri.org/IPSServicios/RecargaHistoricoGridResponse")]
        string RecargaHistoricoGrid(string Del, string Al, Carriers Carrier, string posicion, string numRegistros, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/AgregarComercio", ReplyAction="http://tempuri.org/IPSServicios/AgregarComercioResponse")]
        string AgregarComercio(string xmlUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ElimanaComercio", ReplyAction="http://tempuri.org/IPSServicios/ElimanaComercioResponse")]
        string ElimanaComercio(string Token, string Id_Usuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricosPDSGrafica", ReplyAction="http://tempuri.org/IPSServicios/HistoricosPDSGraficaResponse")]
        string HistoricosPDSGrafica(string Mes, string Year, Opcion Opciones, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricoPDSGrid", ReplyAction="http://tempuri.org/IPSServicios/HistoricoPDSGridResponse")]
        string HistoricoPDSGrid(string Del, string Al, string Carrier, string posicion, string numRegistros, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricosTCGrafica", ReplyAction="http://tempuri.org/IPSServicios/HistoricosTCGraficaResponse")]
        string HistoricosTCGrafica(string Mes, string Year, Opcion Opciones, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricoTCGrid", ReplyAction="http://tempuri.org/IPSServicios/HistoricoTCGridResponse")]
        string HistoricoTCGrid(string Del, string Al, string posicion, string numRegistros, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricosTranferGrafica", ReplyAction="http://tempuri.org/IPSServicios/HistoricosTranferGraficaResponse")]
        string HistoricosTranferGrafica(string Mes, string Year, Opcion Opciones, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricoTranferGrid", ReplyAction="http://tempuri.org/IPSServicios/HistoricoTranferGridResponse")]
        string HistoricoTranferGrid(string Del, string Al, string posicion, string numRegistros, string IdCliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricoSFEGrafica", ReplyAction="http://tempuri.org/IPSServicios/HistoricoSFEGraficaResponse")]
        string HistoricoSFEGrafica(string Mes, string Year, Opcion Opciones, string idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/HistoricoSFEGrid", ReplyAction="http://tempuri.org/IPSServicios/HistoricoSFEGridResponse")]
        string HistoricoSFEGrid(string idUsuario, string del, string al, string posicion, string numRegistros);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ObtenerPDF", ReplyAction="http://tempuri.org/IPSServicios/ObtenerPDFResponse")]
        byte[] ObtenerPDF(string idUsuario, string UUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ObtenerCFDi", ReplyAction="http://tempuri.org/IPSServicios/ObtenerCFDiResponse")]
        string ObtenerCFDi(string idUsuario, string UUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ActualizarEstatusCFDi", ReplyAction="http://tempuri.org/IPSServicios/ActualizarEstatusCFDiResponse")]
        string ActualizarEstatusCFDi(string idUsuario, string UUID, bool Estatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaClientesFE", ReplyAction="http://tempuri.org/IPSServicios/DespliegaClientesFEResponse")]
        string DespliegaClientesFE(string idUsuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/CargarFolios", ReplyAction="http://tempuri.org/IPSServicios/CargarFoliosResponse")]
        string CargarFolios(string idUsuario, string idDestinoUsuario, int Cantidad);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/FoliosRestantes", ReplyAction="http://tempuri.org/IPSServicios/FoliosRestantesResponse")]
        string FoliosRestantes(string idusuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/TranferirFolios", ReplyAction="http://tempuri.org/IPSServicios/TranferirFoliosResponse")]
        string TranferirFolios(string idUsuario, string idOrigenUsuario, string rfcDestino, int Cantidad);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/RazonSocial", ReplyAction="http://tempuri.org/IPSServicios/RazonSocialResponse")]
        string RazonSocial(string rfc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ConsultarComprasEmisores", ReplyAction="http://tempuri.org/IPSServicios/ConsultarComprasEmisoresResponse")]
        string ConsultarComprasEmisores(string idusuario);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/LoginFidelizacion", ReplyAction="http://tempuri.org/IPSServicios/LoginFidelizacionResponse")]
        string LoginFidelizacion(string usuario, string clave);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaServicioUsuariosFidelizacion", ReplyAction="http://tempuri.org/IPSServicios/DespliegaServicioUsuariosFidelizacionResponse")]
        string DespliegaServicioUsuariosFidelizacion(Servicios Servicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/ValidacionPassword", ReplyAction="http://tempuri.org/IPSServicios/ValidacionPasswordResponse")]
        bool ValidacionPassword(string Password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaFormatos", ReplyAction="http://tempuri.org/IPSServicios/DespliegaFormatosResponse")]
        string DespliegaFormatos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaEstatus", ReplyAction="http://tempuri.org/IPSServicios/DespliegaEstatusResponse")]
        string DespliegaEstatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaLista", ReplyAction="http://tempuri.org/IPSServicios/DespliegaListaResponse")]
        string DespliegaLista(listas lista);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/DespliegaProveedor", ReplyAction="http://tempuri.org/IPSServicios/DespliegaProveedorResponse")]
        string DespliegaProveedor(Servicios Servicio);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPSServicios/BuscaTipoAsentamiento", ReplyAction="http://tempuri.org/IPSServicios/BuscaTipoAsentamientoResponse")]
        string BuscaTipoAsentamiento(string pais, string cp);
    }
}
#pragma warning restore 1591
