/*
 * Asks the user to confirm an action that would discard unsaved role edits, but only while IsDirty
 * is set; otherwise the action goes ahead without a prompt. The constructor translates the prompt
 * text for each action type once and stores it by action, while the caption is translated on each
 * call. Each IsEditTab assignment re-translates the tab name that fills the placeholder in the
 * role-change prompt, so that prompt names whichever tab was set last.
 */
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using SecurityInfrastructure.Entities;
using System.Collections.Generic;
using System.Windows;

namespace Security.Client.Models.RoleModels
{
    public class RoleChangeModel : IRoleChangeModel, IConfirmOnDirtyOperation
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITranslate translate;
        private readonly Dictionary<SecurityActionType, string> messageStringDictionary;
        /// <summary>
        /// Each key below is paired with the English text passed alongside it to translate.Element.
        /// </summary>
        private static readonly string RoleAdministrationSection = "RoleAdministration";
        private static readonly string EditRoleKey = "0006"; //Edit Role
        private static readonly string EditRole = "Edit Role";
        private static readonly string CreateRoleIndex = "0001"; //Create Role
        private static readonly string CreateRoleMessage = "Create Role";
        private static readonly string HeadingKey = "0034"; //Confirm Action
        private static readonly string HeadingText = "Confirm Action";
        private static readonly string ClearKey = "0035"; //RESET now will cause you to lose any unsaved changes.  Are you sure you wish to continue?
        private static readonly string ClearTextMessage = "RESET now will cause you to lose any unsaved changes.  Are you sure you wish to continue?";
        private static readonly string LeavingKey = "0036"; //Leaving {0} now will cause you to lose any unsaved changes.  Are you sure you wish to continue?
        private static readonly string LeavingTextMessage = "Leaving {0} now will cause you to lose any unsaved changes.  Are you sure you wish to continue?";
        private static readonly string ClosingKey = "0037"; //Closing now will cause you to lose any unsaved changes on the role tab.  Are you sure you wish to continue?
        private static readonly string ClosingMessage = "Closing now will cause you to lose any unsaved changes on the role tab.  Are you sure you wish to continue?";
        private static readonly string BasedOnRoleChangedKey = "0039"; //Changing the Based On role will cause you to lose any unsaved changes to the current role. Are you sure you wish to continue?
        private static readonly string BasedOnRoleChangedMessage = "Changing the Based On role will cause you to lose any unsaved changes to the current role. Are you sure you wish to continue?";
        private bool isEditTab;
        /// <summary>
        /// Translated tab name put into the {0} of the leaving message; refreshed by every
        /// IsEditTab assignment.
        /// </summary>
        private string tabMessage;

        /// <summary>
        /// Set by callers; while it is false, ConfirmAction returns true without showing anything.
        /// </summary>
        public bool IsDirty { get; set; }
        public bool IsEditTab
        {
            get => isEditTab;
            set
            {
                isEditTab = value;
                UpdateTabMessageString();
            }
        }

        public RoleChangeModel(IMessageBoxWrapper messageBoxWrapper, ITranslate translate)
        {
            ValueGuard.ThrowIfNull(messageBoxWrapper, nameof(messageBoxWrapper));
            ValueGuard.ThrowIfNull(translate, nameof(translate));
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
            IsDirty = false;
            // Must follow the translate assignment, because the setter calls
            // UpdateTabMessageString, which uses translate to fill tabMessage.
            IsEditTab = false;
            // Closing and Quit map to the same text. Any action type missing from these five
            // entries makes the lookup in ConfirmAction throw KeyNotFoundException, but only when
            // IsDirty is true.
            messageStringDictionary = new Dictionary<SecurityActionType, string>
            {
                {SecurityActionType.RoleChange, translate.Element(RoleAdministrationSection, LeavingKey,LeavingTextMessage) },
                {SecurityActionType.Reset, translate.Element(RoleAdministrationSection, ClearKey, ClearTextMessage) },
                {SecurityActionType.Closing, translate.Element(RoleAdministrationSection, ClosingKey, ClosingMessage) },
                {SecurityActionType.Quit, translate.Element(RoleAdministrationSection, ClosingKey, ClosingMessage) },
                    {SecurityActionType.BasedOnRoleChanged, translate.Element(RoleAdministrationSection, BasedOnRoleChangedKey, BasedOnRoleChangedMessage)}
            };
        }

        public bool ConfirmAction(SecurityActionType securityAction)
        {
            if (!IsDirty) return true;
            string caption = translate.Element(RoleAdministrationSection, HeadingKey, HeadingText);
            string message = messageStringDictionary[securityAction];

            // Only the leaving text has a placeholder. For example, if translate returns the texts
            // above and IsEditTab is true, the message reads Leaving Edit Role now will cause you
            // to lose any unsaved changes.
            if (securityAction == SecurityActionType.RoleChange)
                message = string.Format(message, tabMessage);

            // Returns true only for a Yes answer; No, or any other result the wrapper reports,
            // blocks the action.
            return messageBoxWrapper.Show(message, caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        private void UpdateTabMessageString()
        {
            if (IsEditTab)
                tabMessage = translate.Element(RoleAdministrationSection, EditRoleKey, EditRole);
            else
                tabMessage = translate.Element(RoleAdministrationSection, CreateRoleIndex, CreateRoleMessage);
        }
    }
}
