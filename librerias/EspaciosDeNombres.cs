// Espacios de nombres que los archivos importan sin usar nada de ellos.
namespace PS_Registros { }
