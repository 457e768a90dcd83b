/*
 * Shows each product that FbDataModule.GetProductsSince returns for the given date as one row of a
 * read-only grid, with the localized product class, manufacturer and name.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol
{
    public partial class NeueDbEintraege : Form
    {
        public NeueDbEintraege(DateTime sinceDate)
        {
            InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);

            foreach (FbProduct product in FbDataModule.GetProductsSince(sinceDate))
            {
                int rowIndex = dataGridView.Rows.Add();
                dataGridView[0, rowIndex].Value = LocalizedProductClass.Localized(product.ProductClass);
                dataGridView[1, rowIndex].Value = product.Hersteller;
                dataGridView[2, rowIndex].Value = product.Name;
            }
        }
    }
}
