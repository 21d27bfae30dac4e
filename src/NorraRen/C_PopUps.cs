/*
 * Builds the localized quit-confirmation dialog and handles its answer. f_Init stores the
 * component as the static instance that f_ShowDialogAppQuit calls through, so f_Init must run
 * first. The text defaults to English and is replaced for Russian, Portuguese, Spanish, German,
 * French, Italian or Polish by system language, then sent to a static Java dialog method.
 * f_OnResultPopUps takes the answer as a string and quits through the manager when it is 0.
 */
using UnityEngine;



namespace NorraRen{
	public class C_PopUps : MonoBehaviour {
	
		static C_PopUps mc_this;

		public void f_Init(){

			// Each call overwrites the static instance, so the last component initialized receives
			// the dialog calls.
			mc_this = this;
		}
	
		public static void f_ShowDialogAppQuit(){

			string _titlePopUps = "Exit the game.";
			string _messPopUps = "Are you sure you want to quit ?";
			string _butOkPopUps = "Go out";
			string _butNoPopUps = "Continue";

			// Russian
			if(Application.systemLanguage == SystemLanguage.Russian ){	
				_titlePopUps = "Выйти с игры.";
				_messPopUps = "Вы увереные что хотите выйти ?";
				_butOkPopUps = "Выйти";
				_butNoPopUps = "Продолжить";
			}
			// Portuguese
			else if(Application.systemLanguage == SystemLanguage.Portuguese ){	
				_titlePopUps = "Sair do jogo.";
				_messPopUps = "Você tem certeza que quer sair ?";
				_butOkPopUps = "Saia";
				_butNoPopUps = "Continuar";
			}
			// Spanish
			else if(Application.systemLanguage == SystemLanguage.Spanish ){		
				_titlePopUps = "Salir del juego.";
				_messPopUps = "Seguro que quieres salir ?";
				_butOkPopUps = "Fuera";
				_butNoPopUps = "Continuar";
			}
			// German
			else if(Application.systemLanguage == SystemLanguage.German ){	
				_titlePopUps = "Verlasse das Spiel.";
				_messPopUps = "Sind Sie sicher, dass Sie aufhören wollen ?";
				_butOkPopUps = "Hinausgehen";
				_butNoPopUps = "Fortsetzen";
			}
			// French
			else if(Application.systemLanguage == SystemLanguage.French ){	
				_titlePopUps = "Quitter le jeu.";
				_messPopUps = "Êtes-vous sûr de vouloir quitter ?";
				_butOkPopUps = "Sortir";
				_butNoPopUps = "Continuer";
			}
			// Italian
			else if(Application.systemLanguage == SystemLanguage.Italian ){	
				_titlePopUps = "Uscire dal gioco.";
				_messPopUps = "Sei sicuro di voler uscire ?";
				_butOkPopUps = "Esci";
				_butNoPopUps = "Continua";
			}
			// Polish
			else if(Application.systemLanguage == SystemLanguage.Polish ){	
				_titlePopUps = "Wyjdź z gry.";
				_messPopUps = "Czy na pewno chcesz rzucić ?";
				_butOkPopUps = "Wychodzić";
				_butNoPopUps = "Kontyntynuj";
			}

			// Like toasts, the dialog is only shown on Android.
			mc_this.f_SendJawa(
				_titlePopUps,
				_messPopUps,
				_butOkPopUps,
				_butNoPopUps);
		
		}
		/// <summary>
		/// The four strings go to the Java method as title, message, OK label and cancel label, and
		/// the class reference is disposed right after.
		/// </summary>
		public void f_SendJawa(string _title, string _mess, string _butOk, string _butNo){

			if(Application.platform == RuntimePlatform.Android){

				AndroidJavaClass classPopUps = new AndroidJavaClass ("com.syvador.plugin.C_Popups");

				classPopUps.CallStatic (
					"fShowDialog",
					_title,
					_mess,
					_butOk,
					_butNo);

				classPopUps.Dispose();
			}
		}
		/// <summary>
		/// int.Parse throws on a non-numeric answer; any number other than 0 leaves the app
		/// running.
		/// </summary>
		void f_OnResultPopUps(string _answer){
			//Button OK - butOk
			if(int.Parse(_answer) == 0){

				C_ManagerDradetec.f_AppExit ();

			}
		}

    }
}
