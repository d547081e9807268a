using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TripLOAMobile
{
    class FormBuffer
    {

        /// <summary>
        /// Armazena as formas já abertas
        /// </summary>
        private Stack<Form> buffer;

        /// <summary>
        /// Nome das formas que estão no buffer
        /// </summary>
        private Stack<string> names;

        /// <summary>
        /// Forma base, aquela que sempre possui ou pode ter acesso. No caso o Welcome
        /// </summary>
        private Welcome baseForm;
        private Boolean goTo;

        /// <summary>
        /// Construtor da classe, que aceita um Welcome por paramentro.
        /// </summary>
        public FormBuffer(Welcome baseForm)
        {
            this.baseForm = baseForm;
            buffer = new Stack<Form>(5);
            names = new Stack<string>(5);
            goTo = false;
        }

        /// <summary>
        /// Fecha a forma no topo ds stack.
        /// </summary>
        public void Close()
        {
            // Throws on an empty stack; both stacks are popped together so names stay aligned with
            // forms.
            Form f = buffer.Pop();
            names.Pop();
            
            // After a GoTo, the popped form is closed, to be disposed by the code that showed it, and
            // the one beneath is activated directly; once the stack is empty, Welcome is activated
            // and the flag resets.
            if (goTo)
            {
                f.Close();
                if (buffer.Count == 0)
                {
                    baseForm.Activate();
                    goTo = false;
                }
                else {
                    buffer.Peek().Activate();   
                }

            }
            else
            {
                // Without a prior GoTo, the form closes normally and handles its own return.
                f.Close();
            }
            
        }

        /// <summary>
        /// Adiciona uma forma nova no buffer, formando uma nova stack de formas.
        /// </summary>
        public void Add(Form f, string name)
        {
            buffer.Push(f);
            names.Push(name);
        }

        /// <summary>
        /// Recupera o nome das formas no buffer
        /// </summary>
        public string[] GetFormNames()
        {
            // Array order is top first, the most recently added name at index 0.
            return names.ToArray();
        }

        /// <summary>
        /// Vai até a forma requisitada, fechando todas que foram abertas na sequencia.
        /// </summary>
        /// <param name="name">Nome da forma que deseja-se ir.</param>
        public void GoTo(string name)
        {

            Form f;
            // Throws if the name is not in the stack, since Peek on an empty stack throws; screens
            // above the match are closed, and each is disposed by the code that showed it.
            while (!name.Equals(names.Peek()))
            {
                f = buffer.Pop();
                f.Close();
                names.Pop();
            }

            f = buffer.Peek();
            f.Activate();
            // Marks that the next Close must reactivate by hand, because GoTo already
            // skipped the normal close chain.
            goTo = true;
           
        }

        /// <summary>
        /// Limpa o buffer de formas e volta para o Welcome
        /// </summary>
        public void Clear() {
            Boolean invoked = false;
            while (buffer.Count > 0)
            {

                Form f = buffer.Pop();

                if (f is InsertTravel)
                {
                    InsertTravel t = ((InsertTravel)f);
                    // These two screen types are disposed through their own delegate on their UI
                    // thread via Invoke; if any was found, Welcome is also activated through
                    // Invoke.
                    t.Invoke(t.DelegateDispose);
                    invoked = true;
                }
                else if (f is SearchTravel)
                {
                    SearchTravel t = ((SearchTravel)f);
                    t.Invoke(t.DelegateDispose);
                    invoked = true;
                }
                else {
                    f.Close();
                }
            }

            if(invoked)
                baseForm.Invoke(baseForm.DelegateActivate);
            else
                baseForm.Activate();

            names.Clear();

            if (goTo) {
                goTo = false;
            }
        }

        
    }
}
