/*
 * Opens the module's digital I/O dialog as a modal window and disposes it after it closes. Any
 * failure is reported through EventCenter, tagged with the module ID.
 */
using System;
namespace LANNOTRA
{
	public class DIO : IPlugin
	{
		public void Execute(CIO io,bool ifOffline)
		{
			try
			{
				UI_DIO fDio=new UI_DIO(io,ifOffline);
				if(fDio.ShowDialog()==System.Windows.Forms.DialogResult.OK)
				{
					fDio.Text=io.module.ID+"===="+"["+io.module.Firmware+"]";
				}
				fDio.Dispose();
			}
			catch(Exception ex)
			{
				EventCenter.Raise(io.module.ID+"Load Form Failed",ex.Message);
			}
		}
	}
}
