/*
 * View model for a list of PGN games: Load marks the model busy, assigns the list, which raises a
 * BoardsList change, and clears the flag again; with no await inside, Load finishes before
 * returning.
 */
using System.Collections.Generic;

namespace LanvoRio.Model
{
    class BoardsModel : BaseModel
    {
        List<PGNViewer.PGNGame> listboards;

        public BoardsModel()
        {

        }


        public async void Load(List<PGNViewer.PGNGame> items)
        {
            IsBusy = true;

            BoardsList = items;
            IsBusy = false;

        }

        public List<PGNViewer.PGNGame> BoardsList
        {
            get
            {
                return listboards;
            }
            set
            {
               listboards = value;
                OnPropertyChanged("BoardsList");
            }
        }
    }
}
