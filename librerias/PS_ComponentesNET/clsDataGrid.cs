using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PS_ComponentesNET
{
    /// <summary>
    /// Grid de las pantallas táctiles: un DataGridView que deja pasar todos sus eventos; la
    /// ventana que lo usa le da su estilo. Se porta como el de .NET Framework, para el que están
    /// hechas las ventanas, donde Mono se porta distinto:
    /// - avisa CellValueChanged solo cuando el valor de la celda cambia, y no mientras Rows.Add llena
    ///   el renglón nuevo (Mono avisa también al poner otro texto igual, y un manejador que da
    ///   formato a su celda se llamaría sin fin);
    /// - el valor que se le pone a la celda que se edita se queda al terminar la edición si en el
    ///   control de edición no se escribió nada (Mono pone en la celda lo del control de edición);
    /// - una celda a la que se le quitó ReadOnly se edita aunque su columna sea de solo lectura
    ///   (Mono no la deja editar);
    /// - al terminar la edición el grid toma el foco antes de quitar el control de edición, también
    ///   si la ventana aún no lo recupera al cerrarse otra, como el teclado en pantalla (Mono lo
    ///   toma después y avisa Leave a otro control de la ventana);
    /// - el BindingContext de la ventana ya existe al editar el primer combo (Mono lo crea en ese
    ///   momento y, al avisarlo, termina la edición con el combo vacío).
    /// </summary>
    public class clsDataGrid : DataGridView
    {
        private bool bAgregandoRenglon = false;
        /// <summary>
        /// Último valor avisado (o puesto por Rows.Add) de cada celda.
        /// </summary>
        private readonly Dictionary<DataGridViewCell, object> dicValores = new Dictionary<DataGridViewCell, object>();

        protected override void OnHandleCreated(EventArgs e)
        {
            BindingContext bcVentana = BindingContext;
            base.OnHandleCreated(e);
        }

        protected override DataGridViewRowCollection CreateRowsInstance()
        {
            return new RenglonesGrid(this);
        }

        /// <summary>
        /// Si la celda actual se puede editar pero su columna es de solo lectura, la columna deja
        /// de serlo y cada una de sus celdas queda como se veía, como hace .NET al quitarle ReadOnly
        /// a la celda.
        /// </summary>
        public override bool BeginEdit(bool selectAll)
        {
            DataGridViewCell celda = CurrentCell;
            if (celda != null && !celda.ReadOnly && celda.OwningColumn.ReadOnly)
            {
                bool[] arrSoloLectura = new bool[Rows.Count];
                for (int iRenglon = 0; iRenglon < Rows.Count; iRenglon++)
                {
                    arrSoloLectura[iRenglon] = Rows[iRenglon].Cells[celda.ColumnIndex].ReadOnly;
                }
                celda.OwningColumn.ReadOnly = false;
                for (int iRenglon = 0; iRenglon < Rows.Count; iRenglon++)
                {
                    Rows[iRenglon].Cells[celda.ColumnIndex].ReadOnly = arrSoloLectura[iRenglon];
                }
            }
            return base.BeginEdit(selectAll);
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            if (EditingControl != null && (EditingControl.Focused || GetContainerControl().ActiveControl == EditingControl))
            {
                Focus();
            }
            base.OnCellValidating(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (bAgregandoRenglon)
            {
                return;
            }
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DataGridViewCell celda = this[e.ColumnIndex, e.RowIndex];
                object valorAnterior;
                if (dicValores.TryGetValue(celda, out valorAnterior) && Equals(valorAnterior, celda.Value))
                {
                    return;
                }
                dicValores[celda] = celda.Value;
                IDataGridViewEditingControl ctlEdicion = EditingControl as IDataGridViewEditingControl;
                if (celda == CurrentCell && IsCurrentCellInEditMode && ctlEdicion != null && !ctlEdicion.EditingControlValueChanged)
                {
                    ctlEdicion.EditingControlFormattedValue = celda.FormattedValue;
                }
            }
            base.OnCellValueChanged(e);
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            if (Rows.Count == 0)
            {
                dicValores.Clear();
            }
            base.OnRowsRemoved(e);
        }

        /// <summary>
        /// Renglones del grid; Add con valores no avisa CellValueChanged.
        /// </summary>
        private class RenglonesGrid : DataGridViewRowCollection
        {
            private readonly clsDataGrid dgvGrid;

            public RenglonesGrid(clsDataGrid dgvGrid) : base(dgvGrid)
            {
                this.dgvGrid = dgvGrid;
            }

            public override int Add(params object[] values)
            {
                dgvGrid.bAgregandoRenglon = true;
                int iRenglon;
                try
                {
                    iRenglon = base.Add(values);
                }
                finally
                {
                    dgvGrid.bAgregandoRenglon = false;
                }
                foreach (DataGridViewCell celda in dgvGrid.Rows[iRenglon].Cells)
                {
                    dgvGrid.dicValores[celda] = celda.Value;
                }
                return iRenglon;
            }
        }
    }
}
