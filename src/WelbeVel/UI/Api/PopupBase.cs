/*
 * Shows a pooled, data-driven popup. Init pulls labels, images and buttons from pools for a
 * PopupData, parents them under four containers and hooks each button's data to ButtonPressed.
 * Show stores the callback and activates the canvas. A button press or Escape reports the button
 * and result type, then Hide returns pooled children, detaches them, unhooks the button data and
 * hides the canvas. Awake keeps the object across scene loads, fills unassigned references from
 * its children and starts hidden. The pools must be stored before any cleanup finds pooled
 * children.
 */
using UnityEngine;

namespace WelbeVel.UI.Api
{
    /// <summary>
    /// Base class voor popup
    /// Basis pop up ondersteunt elementen zoals label - image - button
    /// en populeerd of de gewenste popup volgens opgestelde interface
    /// </summary>
    public class PopupBase :MonoBehaviour
    {
        /// <summary>
        /// Names of direct children that SetupContainer looks up when the matching container field
        /// is left empty.
        /// </summary>
        public const string TitleContainerName = "Title Container";
        public const string DescriptionContainerName = "Description Container";
        public const string ButtonsContainerName = "Buttons Container";
        public const string CloseButtonContainerName = "Close Button Container";

        [SerializeField]
        [Header("Containers")]
        protected RectTransform titleContainer;

        [SerializeField]
        protected RectTransform closeButtonContainer;

        [SerializeField]
        protected RectTransform descriptionContainer;

        [SerializeField]
        protected RectTransform buttonsContainer;

        [SerializeField]
        protected PopupImage bodyImage;

        [SerializeField]
        protected Canvas canvas;

        /// <summary>
        /// Kept until the next Init so that CleanupData can unhook ButtonPressed from the same
        /// button data objects that Init hooked.
        /// </summary>
        protected PopupData popupData;
        /// <summary>
        /// Receives the button and result type on each press. Show replaces it, Subscribe and
        /// UnSubscribe add or remove handlers, and CleanUp clears it on every hide.
        /// </summary>
        protected System.Action<PopupButtonType, PopupResultType> callback;
        protected string popupName;
        /// <summary>
        /// Stored only by the first Init that supplies them. Every cleanup returns children to
        /// these stored pools.
        /// </summary>
        protected PopupPool<PopupButton> popupButtonPool;
        protected PopupPool<PopupImage> popupImagePool;
        protected PopupPool<PopupLabel> popupLabelPool;
        protected bool isEnabled;
        /// <summary>
        /// Set when Escape triggers a close, so further Escape presses do nothing until CleanUp
        /// resets it.
        /// </summary>
        protected bool isHandlingBack;


        public string PopupName
        {
            get
            {
                return popupName;
            }
        }

        /// <summary>
        /// het popup object wordt ge-initialiseerd met de relevante data
        /// </summary>
        /// <param name="popupData">Popup data object</param>
        public void Init(PopupData popupData,PopupPool<PopupButton> popupButtonPool, PopupPool<PopupImage> popupImagePool, PopupPool<PopupLabel> popupLabelPool)
        {
            // Description children from an earlier use go back to the pools first, even when the
            // new data is null. Titles and buttons are only cleared by Hide.
            CleanupDescription();

            if (popupData == null)
                return;

            // Later Init calls keep the pools from the first call, although the dequeues below use
            // the pools passed in this call.
            if(this.popupButtonPool == null)
                this.popupButtonPool = popupButtonPool;

            if(this.popupImagePool == null)
                this.popupImagePool = popupImagePool;

            if(this.popupLabelPool == null)
                this.popupLabelPool = popupLabelPool;

            this.popupData = popupData;
            this.popupName = popupData.PopupName;
            var labels = popupData.Labels;
            var buttons = popupData.Buttons;
            var images = popupData.Images;

            // Labels of type Title go to the title container; every other label type goes to the
            // description container.
            if(labels != null && labels.Length > 0)
            {
                for(int i = 0; i < labels.Length; i++)
                {
                    //populeer de label elementen
                    PopupLabelData labelData = labels[i];
                    bool isTitle = labelData.LabelType == PopupLabelType.Title;
                    RectTransform container = isTitle ? titleContainer : descriptionContainer;
                    PopupLabel popupLabel = popupLabelPool.Dequeue();
                    popupLabel.transform.SetParent(container);
                    popupLabel.Init(labelData);
                }
            }

            if(images != null && images.Length > 0)
            {
                for(int i =0; i < images.Length; i++)
                {

                    PopupImageData imageData = images[i];
                    // Description images become pooled children of the description container. Body
                    // images reuse the single bodyImage, so with several Body entries the last one
                    // wins. Any other image type is skipped.
                    if (imageData.ImageType == PopupImageType.Description)
                    {
                        PopupImage popupImage = popupImagePool.Dequeue();
                        popupImage.transform.SetParent(descriptionContainer);
                        popupImage.Init(imageData);

                    }

                    if (imageData.ImageType == PopupImageType.Body)
                    {
                        bodyImage.Init(imageData);
                    }
                }
            }

            if(buttons != null && buttons.Length > 0)
            {
                for(int i = 0; i < buttons.Length; i++)
                {
                    PopupButtonData buttonData = buttons[i];
                    // Close buttons go to the close-button container, all others to the buttons
                    // container.
                    bool isClose = buttonData.ButtonType == PopupButtonType.Close;
                    RectTransform container = isClose ? closeButtonContainer : buttonsContainer;
                    PopupButton popupButton = popupButtonPool.Dequeue();
                    popupButton.transform.SetParent(container);
                    popupButton.Init(buttonData);

                    // A click raises OnButtonPressed on the data and lands in ButtonPressed.
                    // CleanupData removes this handler on hide, so the data object no longer
                    // reaches this popup afterwards.
                    buttonData.OnButtonPressed += ButtonPressed;
                }
            }
        }

        /// <summary>
        /// Replaces any handlers added by Subscribe rather than adding to them, and sets isEnabled
        /// so Update starts watching for Escape.
        /// </summary>
        public void Show(System.Action<PopupButtonType, PopupResultType> callback)
        {
            this.callback = callback;
            EnableCanvas();
            isEnabled = true;
        }

        /// <summary>
        /// hide the pop up
        /// cleanup
        /// </summary>
        public void Hide()
        {
            Debug.Log("Hide");
            CleanUp();
            isEnabled = false;
            SetCanvasState(false);
        }

        /// <summary>
        /// subscribe to popup callback
        /// </summary>
        /// <param name="callback">will be invoked after clicking on button</param>
        public void Subscribe(System.Action<PopupButtonType, PopupResultType> callback)
        {
            // Handlers added here last only until the next Show, which overwrites the callback, or
            // the next hide, which clears it.
            this.callback += callback;
        }

        /// <summary>
        /// unsubscribe to popup callback
        /// </summary>
        public void UnSubscribe(System.Action<PopupButtonType, PopupResultType> callback)
        {
            this.callback -= callback;
        }

        void Awake()
        {
            // The popup survives scene loads. The same lookup as OnValidate then fills references
            // at runtime, and the canvas starts hidden.
            DontDestroyOnLoad(gameObject);
            OnValidate();
            DisableCanvas();
        }

        void Update()
        {
            if (!isEnabled)
                return;

            // Escape acts like pressing a Close button with an unsuccessful result. isHandlingBack
            // keeps a second key release from closing twice.
            if(Input.GetKeyUp(KeyCode.Escape) && !isHandlingBack)
            {
                isHandlingBack = true;
                ButtonPressed(PopupButtonType.Close, PopupResultType.Unsucces);
            }
        }

        /// <summary>
        /// Each Setup step fills a reference only if it is still empty, so references assigned in
        /// the inspector are never overwritten.
        /// </summary>
        void OnValidate()
        {
            SetupBodyImage();

            SetupCanvas();

            SetupContainer(ref titleContainer, TitleContainerName);

            SetupContainer(ref descriptionContainer, DescriptionContainerName);

            SetupContainer(ref buttonsContainer, ButtonsContainerName);

            SetupContainer(ref closeButtonContainer, CloseButtonContainerName);
        }

        /// <summary>
        /// opruimen om de objecten te recyclen
        /// </summary>
        private void CleanUp()
        {
            Debug.Log("PopupBase - Cleanup ");
            // The callback and flags are cleared first, so nothing more is reported while the
            // children go back to the pools.
            callback = null;
            isHandlingBack = false;
            isEnabled = false;

            Debug.Log("Description Container : " + descriptionContainer);
            CleanupButtons();
            CleanupTitle();
            CleanupDescription();
            CleanupCloseButton();
            CleanupData();
        }

        /// <summary>
        /// Child count is read once. Each child with a PopupButton goes back to the button pool,
        /// then all children are unparented in one DetachChildren call. Children without a
        /// PopupButton are detached but not pooled.
        /// </summary>
        private void CleanupButtons()
        {
            if (buttonsContainer == null)
                return;

            Debug.Log("PopupBase - Cleanup buttons container - begin");

            int childs = buttonsContainer.childCount;

            if (childs == 0)
                return;

            for (int i = 0; i < childs; i++)
            {
                Transform child = buttonsContainer.GetChild(i);

                if (child != null)
                {
                    PopupButton temp = child.GetComponent<PopupButton>();

                    if (temp != null)
                    {
                        popupButtonPool.Enqueue(temp);
                    }

                }
            }

            buttonsContainer.DetachChildren();
        }

        private void CleanupTitle()
        {
            if (titleContainer == null)
                return;

            Debug.Log("PopupBase - Cleanup title container - begin");

            int childs = titleContainer.childCount;

            if (childs == 0)
                return;

            for (int i = 0; i < childs; i++)
            {
                Transform child = titleContainer.GetChild(i);

                if (child != null)
                {
                    PopupLabel temp = child.GetComponent<PopupLabel>();

                    if (temp != null)
                    {
                        popupLabelPool.Enqueue(temp);
                    }

                }
            }

            titleContainer.DetachChildren();
        }

        /// <summary>
        /// A child carrying both a PopupLabel and a PopupImage is returned to both pools.
        /// </summary>
        private void CleanupDescription()
        {
            if (descriptionContainer == null)
                return;

            Debug.Log("PopupBase - Cleanup description container - begin");

            int childs = descriptionContainer.childCount;

            Debug.Log("PopupBase - Cleanup description container - child count : " + childs);

            if (childs == 0)
                return;

            Debug.Log("PopupBase - Cleanup description container - child count is not 0");

            for (int i = 0; i < childs; i++)
            {
                Debug.Log("PopupBase - Cleanup description container - index : " + i);
                Transform child = descriptionContainer.GetChild(i);
                Debug.Log("PopupBase - Cleanup description container - child : " + child);

                if (child != null)
                {
                    PopupLabel tempLabel = child.GetComponent<PopupLabel>();
                    PopupImage tempImage = child.GetComponent<PopupImage>();
                    Debug.Log("PopupBase - Cleanup description container - tempLabel : " + tempLabel);
                    Debug.Log("PopupBase - Cleanup description container - tempImage : " + tempImage);
                    if (tempLabel != null)
                    {
                        popupLabelPool.Enqueue(tempLabel);
                    }

                    if (tempImage != null)
                    {
                        popupImagePool.Enqueue(tempImage);
                    }

                }
            }

            descriptionContainer.DetachChildren();
            Debug.Log("PopupBase - Cleanup description container - children detached : " + descriptionContainer.childCount);
        }

        private void CleanupCloseButton()
        {
            if (closeButtonContainer == null)
                return;

            Debug.Log("PopupBase - Cleanup close container - begin");

            int childs = closeButtonContainer.childCount;

            if (childs == 0)
                return;

            for (int i = 0; i < childs; i++)
            {
                Transform child = closeButtonContainer.GetChild(i);

                if (child != null)
                {
                    PopupButton temp = child.GetComponent<PopupButton>();

                    if (temp != null)
                    {
                        popupButtonPool.Enqueue(temp);
                    }

                }
            }

            closeButtonContainer.DetachChildren();
        }

        /// <summary>
        /// Unhooks ButtonPressed from every button data of the last initialised popup, mirroring
        /// the subscription in Init.
        /// </summary>
        private void CleanupData()
        {
            if (popupData == null)
                return;

            //verwijder de callbacks van de buttons
            PopupButtonData[] buttons = popupData.Buttons;

            if (buttons != null && buttons.Length > 0)
            {
                for (int i = 0; i < buttons.Length; i++)
                {
                    PopupButtonData buttonData = buttons[i];
                    buttonData.OnButtonPressed -= ButtonPressed;
                }
            }
        }

        /// <summary>
        /// Generic form of the per-container cleanups: every child holding a T goes into the given
        /// pool, then all children are detached.
        /// </summary>
        private void ReturnChildren<T>(Transform root, PopupPool<T> pool) where T : MonoBehaviour
        {
            if (root == null)
                return;

            int children = root.childCount;

            if (children == 0)
                return;

            for (int i = 0; i < children; i++)
            {
                Transform child = root.GetChild(i);

                if (child != null)
                {
                    T temp = child.GetComponent<T>();

                    if (temp != null)
                    {
                        pool.Enqueue(temp);
                    }

                }
            }

            root.DetachChildren();
        }

        /// <summary>
        /// The callback runs before Hide because Hide's CleanUp sets it to null. The popup hides
        /// after every press, whatever the button type.
        /// </summary>
        private void ButtonPressed(PopupButtonType buttonType, PopupResultType resultType)
        {
            if(callback != null)
            {
                callback(buttonType, resultType);
            }

            Hide();
        }

        /// <summary>
        /// Transform.Find with a plain name only searches direct children, so containers nested
        /// deeper must be assigned in the inspector.
        /// </summary>
        private void SetupContainer(ref RectTransform container, string containerName)
        {
            if(container == null)
            {
                Transform containerTransform = this.gameObject.transform.Find(containerName);
                if(containerTransform != null)
                {
                    container = containerTransform.GetComponent<RectTransform>();
                }
            }
        }

        private void SetupCanvas()
        {
            if (canvas == null)
            {
                // GetComponentInChildren also checks this GameObject itself, so a Canvas here is
                // found before any child's.
                canvas = this.GetComponentInChildren<Canvas>();
            }
        }

        private void SetupBodyImage()
        {
            if (bodyImage == null)
            {
                bodyImage = this.GetComponentInChildren<PopupImage>();
            }
        }

        private void EnableCanvas()
        {
            SetCanvasState(true);
        }


        private void DisableCanvas()
        {
            SetCanvasState(false);
        }


        /// <summary>
        /// Showing and hiding switch the canvas GameObject on or off. Without a canvas, both do
        /// nothing.
        /// </summary>
        private void SetCanvasState(bool isEnabled)
        {
            if ((canvas == null))
                return;

            canvas.gameObject.SetActive(isEnabled);
        }

    }

}
