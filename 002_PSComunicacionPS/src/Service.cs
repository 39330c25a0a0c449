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
}
