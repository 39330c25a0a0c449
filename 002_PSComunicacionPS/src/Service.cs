namespace PS_Comunicacion.PS
{
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Accion", Namespace="Testing")]
    public enum Accion : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Saldo = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Acumular = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Carriers", Namespace="Testing")]
    public enum Carriers : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Todos = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MOVISTAR = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IUSACELL = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TELCEL = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNEFON = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NEXTEL = 5,
    }

    // Servicios, Opcion y listas: tipos de parametros de las operaciones de IPSServicios; sus
    // miembros salen de los nombres de esas operaciones (lineas de servicio, grafica por mes o
    // por anio, catalogos que se despliegan).
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Servicios", Namespace="Testing")]
    public enum Servicios : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Recargas = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PDS = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TC = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SVE = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tokens = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SFE = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fidelizacion = 6,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Opcion", Namespace="Testing")]
    public enum Opcion : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mensual = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Anual = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="listas", Namespace="Testing")]
    public enum listas : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Periodo = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Aplicaciones = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TiposConsumo = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Destinos = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Formatos = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Estatus = 5,
    }
}
