using System.Reflection;

namespace Pruebas
{
    /// <summary>
    /// Acceso a los campos y manejadores de una ventana, como los usa la ventana misma.
    /// </summary>
    static class Formas
    {
        private const BindingFlags Miembros = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Campo<T>(object obj, string sNombre)
        {
            return (T)obj.GetType().GetField(sNombre, Miembros).GetValue(obj);
        }

        public static void Llama(object obj, string sMetodo, params object[] arrArgumentos)
        {
            obj.GetType().GetMethod(sMetodo, Miembros).Invoke(obj, arrArgumentos);
        }
    }
}
