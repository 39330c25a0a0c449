// Espacios de nombres que los archivos importan sin usar nada de ellos.
namespace PS_Registros { }
namespace PS_PreciosImportes { }
namespace PS_Libreria { }
namespace PS_Permisos { }
namespace PS_DevolucionesImpresion { }
