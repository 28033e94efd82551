/*
 * Shows the devices linked to one user in a grid and lets the operator flip each device's
 * orders-only flag or disconnect it. The user id passed to the constructor is the only state kept,
 * and BindDevice uses it for every load. Each flag change is saved at once, and a removal reloads
 * the whole grid.
 */
using DataAccessLayerProxy.Managers.Base;
using DataAccessLayerProxy.Objects;
using Presentation.Resources;
using Presentation.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Presentation
{
    public partial class WndDispositiviConnessi : Window
    {
        #region Variabili

        /// <summary>
        /// Fixed at construction; every grid load filters devices by this user.
        /// </summary>
        private readonly Guid IdUtente;

        #endregion

        #region Init

        public WndDispositiviConnessi(Guid IdUtente)
        {
            this.IdUtente = IdUtente;

            // Must run before InizializzaStringhe and BindDevice, since the labels and grid they
            // fill are created here.
            InitializeComponent();

            InizializzaStringhe();
            BindDevice();
        }

        private void InizializzaStringhe()
        {
            lblChiudi.Content = Strings.BtnFinito;
            lblHeader.Content = Strings.MessaggioUtentiConnessi;

            // Headers are set by position, so the grid needs at least six columns in this order;
            // fewer would throw ArgumentOutOfRangeException.
            dtgDevice.Columns[0].Header = Strings.DeviceId;
            dtgDevice.Columns[1].Header = Strings.DeviceName;
            dtgDevice.Columns[2].Header = Strings.DeviceType;
            dtgDevice.Columns[3].Header = Strings.UltimoAccesso;
            dtgDevice.Columns[4].Header = Strings.SoloOrdinazioni;
            dtgDevice.Columns[5].Header = Strings.Scollega;
        }


        #endregion

        #region Eventi

        private void btnChiudi_Click(object sender, RoutedEventArgs e)
        {
            ControlsUtility.ChiudiFinestra(this, true);
        }

        private void OnClickSoloOrdini(object sender, RoutedEventArgs e)
        {
            // The row's Device reaches the handler through the checkbox's DataContext, which the
            // grid row supplies.
            Device device = (Device)((CheckBox)sender).DataContext;

            try
            {
                // The null-forgiving Value assumes a two-state checkbox, so IsChecked is never
                // null here.
                DataAccess.GetInstance(Strings.Lingua).DeviceManager.SetSoloOrdini(device.Id, ((CheckBox)sender).IsChecked!.Value);
            }
            catch (Exception ex)
            {
                // The box goes back to the state that is still saved.
                ((CheckBox)sender).IsChecked = !((CheckBox)sender).IsChecked;
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btnScollegaDispositivo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Answering No skips the removal and leaves the grid unchanged.
                if (MessageBox.Show(Strings.ConfermaScollegaDispositivo, Strings.Conferma, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    Device device = (Device)((Button)sender).DataContext;

                    DataAccess.GetInstance(Strings.Lingua).DeviceManager.Remove(device.Id);

                    // Reloads so the removed device disappears from the list.
                    BindDevice();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Strings.Attenzione, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        #endregion

        #region Methods

        private void BindDevice()
        {
            // Clearing first makes the grid rebuild its rows even if GetAll returns the same
            // object reference.
            dtgDevice.ItemsSource = null;
            dtgDevice.ItemsSource = DataAccess.GetInstance(Strings.Lingua).DeviceManager.GetAll(IdUtente);
        }

        #endregion
    }
}
