/*
 * Checks _DViewProEvents_EventProvider on an AxViewPro: NewPageBefore stays subscribed and counts
 * pages one and two, while NewPageAfter is removed after page one. Once the provider is disposed,
 * neither handler runs on page three, giving 2 and 1.
 */
using AxVIEWPR32Lib;
using VIEWPR32Lib;
using Xunit;

namespace Pruebas
{
    public class Parte005Pruebas
    {
        [Fact]
        public void ElManejadorSuscritoCorreConCadaPaginaNuevaYNoDespuesDeQuitarloODesecharElProveedor()
        {
            AxViewPro visor = new AxViewPro();
            _DViewProEvents_EventProvider proveedor = new _DViewProEvents_EventProvider(visor);
            int iAntes = 0, iDespues = 0;
            _DViewProEvents_NewPageAfterEventHandler despues = () => iDespues++;
            proveedor.NewPageBefore += () => iAntes++;
            proveedor.NewPageAfter += despues;
            visor.StartDoc();

            visor.NewPage();
            proveedor.NewPageAfter -= despues;
            visor.NewPage();
            proveedor.Dispose();
            visor.NewPage();

            Assert.Equal(new[] { 2, 1 }, new[] { iAntes, iDespues });
        }
    }
}
