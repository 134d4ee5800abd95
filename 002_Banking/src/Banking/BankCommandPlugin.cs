/*
 * Registers a chat command that lets a player who owns a business bill the player returned by
 * GetClosestPlayer. The biller types a price into an input panel, and the other player then gets a
 * bill panel with accept and decline buttons. Accepting moves the price from the payer's bank into
 * the business bank and saves the business. Both players get a text message for each outcome.
 */
using Life;
using Life.Network;
using Life.UI;
using Messages;
using System;

namespace Banking {
	class BankCommandPlugin : Plugin {
		public BankCommandPlugin(IGameAPI api) : base(api) {}

		public override void OnPluginInit() {
			base.OnPluginInit();

			// The handler runs once per use of the command, and every nested button delegate
			// captures player, closest and price from that run. The same table entry is passed as
			// the first and third arguments.
			new SChatCommand(StringTable.Text11(), StringTable.Text12(), StringTable.Text11(), delegate (Player player, string[] args) {
				// Only players with a business may bill, because the payment lands in player.biz.
				if(player.HasBiz()) {
					Player closest = player.GetClosestPlayer(true);

					if (closest != null) {
						UIPanel panel = new UIPanel(StringTable.Text15() + closest.GetFullName(), UIPanel.PanelType.Input)
							.SetInputPlaceholder(StringTable.Text16())
							.AddButton(StringTable.Text17(), delegate (UIPanel inputPanel) {
								bool parsed = Int32.TryParse(inputPanel.inputText, out int price);
								player.ClosePanel(inputPanel);

								// TryParse already rejects text outside the int range, so the
								// upper check only removes exactly Int32.MaxValue. Zero passes and
								// gives a bill that any non-negative balance can pay.
								if(!parsed || price < 0 || price >= Int32.MaxValue) {
									player.Notify(StringTable.Text14(), StringTable.Text21(), NotificationManager.Type.Warning);
									return;
								}

								UIPanel bill = new UIPanel(StringTable.Text22(), UIPanel.PanelType.Text)
									.SetText(StringTable.Text23() + price + StringTable.Text24())
									.AddButton(StringTable.Text17(), delegate (UIPanel billPanel) {
										// The balance is read when the payer clicks, not when the
										// bill was sent. For example, a balance of 100 and a price
										// of 150 take the else branch, and no money moves.
										if(closest.character.Bank >= price) {
											closest.AddBankMoney(-price);
											player.biz.Bank += price;
											// Saving persists the business side only, while the
											// payer's side goes through AddBankMoney.
											player.biz.Save();

											closest.SendText(StringTable.Text25() + price + StringTable.Text26());
											player.SendText(StringTable.Text27() + closest.GetFullName() + StringTable.Text28() + price + StringTable.Text26());

											closest.ClosePanel(billPanel);
										} else {
											closest.SendText(StringTable.Text29() + price + StringTable.Text30());
											player.SendText(StringTable.Text31() + closest.GetFullName() + StringTable.Text32() + price + StringTable.Text33());

											closest.ClosePanel(billPanel);
										}
									})
									.AddButton(StringTable.Text18(), delegate (UIPanel billPanel) {
										closest.ClosePanel(billPanel);
										closest.SendText(StringTable.Text34() + price + StringTable.Text26());
										player.SendText(StringTable.Text31() + closest.GetFullName() + StringTable.Text35() + price + StringTable.Text26());
									});
								
								if(closest != null) {
									closest.ShowPanelUI(bill);
								} else {
									player.SendText(StringTable.Text19());
								}

							}).AddButton(StringTable.Text18(), closingPanel => player.ClosePanel(closingPanel));

						player.ShowPanelUI(panel);
					} else {
						player.SendText(StringTable.Text19());
					}
				} else {
					player.Notify(StringTable.Text14(), StringTable.Text20(), NotificationManager.Type.Warning);
				}
			}).Register();
		}
	}
}
